/*
 * Adds debug-only entry fields that show derived life-product values, builds PDF output for fund,
 * single-fund factsheet and guarantee-fund documents, and caps an end-age field's maximum. Each
 * debug method returns at once when BT_BasisOF.NoDebugShit() is true, and because of
 * Conditional("DEBUG") calls to them are dropped from builds without DEBUG. The PDF methods share
 * one sequence: clear Meldungen and the document requests in Daten, find a print document number,
 * pass it to SetzeKundenInformationen, then run NurDruckAusgabeAlsPdf and hand its messages to
 * MeldungAusgeben. When the fund methods cannot get a portfolio or a non-blank number, they return
 * the error as entry fields and clear Meldungen again. The two end-age helpers only ever lower the
 * field's Max, never raise it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using Unfall;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Hilfsmethoden

        /// <summary>
        /// Adds a read-only date field for the end of the premium payment period, computed from the
        /// main insurance's start and the product's payment duration in years; a null duration
        /// counts as 0.
        /// </summary>
        [Conditional("DEBUG")]
        protected void DebugBeitragszahlungsdauerEndeEfiHinzufuegen(
            BT_ErfassungsfeldInfo _gruppe,
            BT_Produkt _lebenProdukt)
        {
            //Ich will den Code auch im RELEASE unberührt lassen
            if (BT_BasisOF.NoDebugShit())
                return;

            // With no product there is nothing to derive, so no field is added.
            if (_lebenProdukt == null)
                return;

            var efi =
                new BT_ErfassungsfeldInfo<DateTime?>
                    {
                        Schluessel = "BeitragszahlungsdauerEnde",
                        PflichtFeld = false
                    };

            efi.AnzeigeText = "DEBUG => Beitragszahlungszahlungsdauer Ende";

            // Makes the field display-only, so the computed date cannot be written back.
            efi.AddNurAnzeigeUndKeinSetter();

            // Without a main insurance neither the start date nor the field exists, so the group
            // gets no entry at all.
            BT_Elementarprodukt produktHV = _lebenProdukt.GetHauptVersicherung();
            if (produktHV != null)
            {
                int dauer = _lebenProdukt.GetBeitragszahlungsdauerInJahren() ?? 0;
                DateTime? beginn = produktHV.Beginn_DateTime;
                // Adds whole years to the start date and keeps month, day and time: a start of
                // 2020-03-01 with 12 years gives 2032-03-01. A start of 29 February with a year
                // count that lands on a non-leap year gives 28 February. When
                // the duration is 0 or the start is missing, the field is still added, only
                // without a value.
                if (dauer > 0 && beginn != null)
                    efi.Wert =
                        beginn.Value.AddYears(dauer);
                _gruppe.Add(efi);
            }
        }

        /// <summary>
        /// Adds a read-only field with the pension start date that BT_LebenBasis.BeginnLeistung
        /// derives from the product.
        /// </summary>
        [Conditional("DEBUG")]
        protected void DebugRentenbeginnTerminEfiHinzufuegen(
            BT_ErfassungsfeldInfo _gruppe,
            BT_Produkt _lebenProdukt)
        {
            //Ich will den Code auch im RELEASE unberührt lassen
            if (BT_BasisOF.NoDebugShit())
                return;

            if (_lebenProdukt == null)
                return;

            var efi = new BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "RentenbeginnTermin", PflichtFeld = false };

            efi.AnzeigeText = "DEBUG => Rentenbeginn";
            efi.AddNurAnzeigeUndKeinSetter();

            // BeginnLeistung returns a non-nullable DateTime, so unlike the payment-end field this
            // field always gets a value.
            DateTime rentenbeginn = BT_LebenBasis.BeginnLeistung(_lebenProdukt);
            efi.Wert = rentenbeginn;

            _gruppe.Add(efi);
        }

        /// <summary>
        /// Adds a clickable label (BT_Typ.LabelToButton) titled for the main insurance's product
        /// attributes; UpdateNoetig is false, so changing it does not request an update.
        /// </summary>
        [Conditional("DEBUG")]
        protected void DebugProduktattributeHvEfiHinzufuegen(
            BT_ErfassungsfeldInfo _gruppe,
            BT_Produkt _lebenProdukt)
        {
            //Ich will den Code auch im RELEASE unberührt lassen
            if (BT_BasisOF.NoDebugShit())
                return;

            var efi = new BT_ErfassungsfeldInfo<string>
                          {
                              Schluessel = "DebugProduktattributeHV",
                              UpdateNoetig = false,
                              PflichtFeld = false,
                              Typ = BT_Typ.LabelToButton
                          };

            // Stores the label text the field had before the next line replaces it with the debug
            // caption.
            efi.Wert = efi.AnzeigeText;
            efi.AnzeigeText = "DEBUG => Produktattribute der HV";

            _gruppe.Add(efi);
        }

        /// <summary>
        /// Adds a display-only field with the maximum disability end age taken from the profession
        /// criteria of the given person.
        /// </summary>
        [Conditional("DEBUG")]
        protected void AddDebugMaxBuEndalterBerufEfi(BT_ErfassungsfeldInfo _gruppe, BT_Person _person)
        {
            //Ich will den Code auch im RELEASE unberührt lassen
            if (BT_BasisOF.NoDebugShit())
                return;

            var efi = new BT_ErfassungsfeldInfo<int?>
                          {
                              AnzeigeText = "Max. BU-Endalter anhand Beruf",
                              Schluessel = "DebugMaxBuEndalterBeruf"
                          };

            // Typ is cleared after the initializer and before the field is marked display-only.
            efi.Typ = null;
            efi.AddNurAnzeigeUndKeinSetter();

            // With no profession the field is still added, but with no value and without the
            // "DEBUG => " prefix.
            if (_person.GetBeruf() != null)
            {
                BT_Berufkriterien kriterien = BT_LebenBerufe.GetBerufkriterien(_person.GetBeruf());
                if (kriterien != null)
                    efi.Wert = kriterien.BuzMaxEndalter;

                // The prefix is added even when no criteria were found for the profession, so the
                // field then shows only an empty value.
                efi.AnzeigeText = "DEBUG => " + efi.AnzeigeText;
            }

            _gruppe.Add(efi);
        }

        /// <summary>
        /// Adds a top-level group of default calculations and relaxes all its direct children so
        /// that none of them blocks input checks.
        /// </summary>
        [Conditional("DEBUG")]
        protected void DebugVorgabeberechnungenLebenProduktHinzufuegen(
            List<BT_ErfassungsfeldInfo> _liste, BT_Produkt _lebenProdukt)
        {
            //Ich will den Code auch im RELEASE unberührt lassen
            if (BT_BasisOF.NoDebugShit())
                return;

            if (_lebenProdukt == null)
                return;

            // The group and its children come from BT_ErfassungsfeldFabrik.InfoOberpunkt; this
            // method only adjusts what the factory creates.
            BT_ErfassungsfeldInfo children =
                BT_ErfassungsfeldFabrik.InfoOberpunkt(
                    "GruppeDebugVorgabeBerechnungen",
                    "DEBUG => Vorgabeberechnungen des LebenProdukts");

            _liste.Add(children);

            // Clearing min and max and the mandatory flag lets any value pass validation in this
            // debug group.
            foreach (BT_ErfassungsfeldInfo erfassungsfeldInfo in children.KindInfos)
            {
               erfassungsfeldInfo.SetMinWert(null);
               erfassungsfeldInfo.SetMaxWert(null);
               erfassungsfeldInfo.PflichtFeld = false;
            }
        }

        /// <summary>
        /// Adds a group that lists each contribution object (BT_Beitrag) of the product with its
        /// ArtID and amount, or retitles the group when there are none.
        /// </summary>
        [Conditional("DEBUG")]
        protected void DebugLebenproduktBeitragsobjekteHinzufuegen(
            List<BT_ErfassungsfeldInfo> _liste,
            BT_Produkt _lebenProdukt)
        {
            //Ich will den Code auch im RELEASE unberührt lassen
            if (BT_BasisOF.NoDebugShit())
                return;

            if (_lebenProdukt == null)
                return;

            // The group is added to the list before it is filled, so it appears even when the
            // product has no contribution objects.
            var oberpunkt =
                BT_ErfassungsfeldFabrik.InfoOberpunkt(
                    "ExpanderDebugLebenProduktBeitragsobjekte",
                    "DEBUG => Lebenprodukt-Beitragsobjekte");

            _liste.Add(oberpunkt);

            //Beitragsobjekte am BT_Produkt anzeigen
            if (_lebenProdukt.Beitrag.Count == 0)
                oberpunkt.AnzeigeText = "DEBUG => KEINE Beitragsobjekte am Lebenprodukt";
            else
                for (int index = 0; index < _lebenProdukt.Beitrag.Count; index++)
                {
                    // For each contribution a sub-entry is built whose label carries the ObjektID,
                    // e.g. ObjektID 7 gives "Beitragsobjekt mit ObjektID: 7".
                    BT_Beitrag beitrag = _lebenProdukt.Beitrag[index];

                    // The index suffix keeps each sub-entry's key unique: index 0 gives
                    // "DebugLebenproduktBeitragsobjekte0", index 1 gives "…1".
                    BT_ErfassungsfeldInfo<string> children = BT_ErfassungsfeldFabrik.InfoString(
                        "DebugLebenproduktBeitragsobjekte" + index, "Beitragsobjekt");
                    children.AnzeigeText += " mit ObjektID: " + beitrag.ObjektID;

                    BT_ErfassungsfeldInfo<string> artChild =
                        BT_ErfassungsfeldFabrik.InfoString(
                            "DebugLebenproduktBeitragsobjekteArtID", "ArtID");
                    // ArtID is shown as the string of its Wert; with no ArtID the field stays
                    // empty.
                    artChild.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    children.Add(artChild);

                    //direkt die Art ausgrechnen
                    if (beitrag.ArtID != null)
                        artChild.Wert = beitrag.ArtID.Wert.ToString();

                    // The amount field is display-only and receives Betrag only when the
                    // contribution has one.
                    BT_ErfassungsfeldInfo<decimal?> efiBetrag = BT_ErfassungsfeldFabrik.
                        InfoDecimalEuro("DebugLebenproduktBeitragsobjekteBetrag",
                                        "Betrag");
                    efiBetrag.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    children.Add(efiBetrag);
                    if (beitrag.Betrag != null)
                        efiBetrag.Wert = beitrag.Betrag.Value;

                    oberpunkt.Add(children);
                }

            // Only the direct children, the per-contribution entries, lose min, max and mandatory;
            // their ArtID and Betrag fields keep the factory settings.
            foreach (BT_ErfassungsfeldInfo fieldInfo in oberpunkt.KindInfos)
            {
                fieldInfo.SetMinWert(null);
                fieldInfo.SetMaxWert(null);
                fieldInfo.PflichtFeld = false;
            }
        }

        /// <summary>
        /// Produces the fund PDF for the main insurance's investment portfolio and returns the
        /// resulting messages as entry fields.
        /// </summary>
        private IEnumerable<BT_ErfassungsfeldInfo> AusgabePDFButtonFonds(
            BT_Produkt _lebenProdukt, string _zielPDF)
        {
            BT_Elementarprodukt pHV = _lebenProdukt.GetHauptVersicherung();

            //Meldungen ist in einer Basisklasse
            Meldungen.Clear();
            // Earlier document requests and files are removed so the PDF contains only what this
            // call requests.
            Daten.LoescheDokumentanforderungenUndDateien();

            IEnumerable<IBT_Meldung> meldungEnum;

            // Without a portfolio no print document can be chosen; the error is returned as entry
            // fields and no PDF is produced.
            BT_FondsPortfolio portfolio = pHV.GetInvestmentanlagePortfolio();
            if (portfolio == null)
            {
                BT_MeldungsFactory fabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                var liste =
                    new BT_List<IBT_Meldung>
                        {
                            fabrik.GetBT_Meldung(BT_ST_Meldungsart.xBearbeitungNichtOK,
                                                 BT_ST_Meldung.e76_
                                                 ,
                                                 "Kein Fondsportfolio in der HV.")
                        };

                meldungEnum = liste;
                // Meldungen is cleared again after the conversion so callers see no leftover
                // messages from this run.
                BT_List<BT_ErfassungsfeldInfo> efiListe = BT_BasisOF.MeldungInEfi(liste);

                //Meldungen muss wieder zurückgesetzt werden wegen Aufrufern
                Meldungen.Clear();
                return efiListe;
            }
            else
            {
                string druckstueckNummer = null;
                // A portfolio whose Depotnummer equals internesFondsdepot gets the fixed customer
                // information document LV000_530; any other portfolio takes the current number
                // from BT_FondsInfo.
                int internesFondsdepot = 999999;
                if (portfolio != null && portfolio.Depotnummer == internesFondsdepot)
                    druckstueckNummer = BT_KundeninformationenInfo.LV000_530.DruckstueckNummer;
                else
                {
                    var info = new BT_FondsInfo(_lebenProdukt, AktuellerBenutzer);
                    if (info != null)
                        druckstueckNummer = info.AktuelleDruckstueckNr;
                }

                bool hatDruckstueckNummer = false;
                // A null, empty or whitespace-only number counts as missing and leads to the error
                // branch below.
                if (!String.IsNullOrWhiteSpace(druckstueckNummer))
                {
                    // Registers the customer information document under this number for the
                    // product; this must happen before the PDF output so the document is part of
                    // it.
                    SetzeKundenInformationen(druckstueckNummer, true, _lebenProdukt);

                    hatDruckstueckNummer = true;
                }

                // Returns the resource error text as entry fields, with Meldungen cleared for the
                // caller, when no number could be found.
                if (!hatDruckstueckNummer)
                {
                    BT_MeldungsFactory fabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                    var liste =
                        new BT_List<IBT_Meldung>
                            {
                                fabrik.GetBT_Meldung(BT_ST_Meldungsart.xBearbeitungNichtOK,
                                                     BT_ST_Meldung.e76_,
                                                     Resources.FehlerFondsInfoNichtVorhanden)
                            };

                    meldungEnum = liste;
                    BT_List<BT_ErfassungsfeldInfo> efiListe = BT_BasisOF.MeldungInEfi(liste);

                    //Meldungen muss wieder zurückgesetzt werden wegen Aufrufern
                    Meldungen.Clear();
                    return efiListe;
                }

                // Only runs once a number is set; the messages from the PDF output are passed with
                // the number to MeldungAusgeben, whose result is returned.
                meldungEnum = NurDruckAusgabeAlsPdf(_zielPDF, false);
                return MeldungAusgeben(druckstueckNummer, meldungEnum);
            }
        }

        /// <summary>
        /// Produces the factsheet PDF for one fund of the portfolio, chosen by _index, following
        /// the same steps as the fund PDF.
        /// </summary>
        private IEnumerable<BT_ErfassungsfeldInfo> AusgabePDFEinzelfondsFactsheet(
            BT_Produkt _lebenProdukt, string _zielPDF, int _index)
        {
            BT_Elementarprodukt pHV = _lebenProdukt.GetHauptVersicherung();

            //Meldungen ist in einer Basisklasse
            Meldungen.Clear();
            Daten.LoescheDokumentanforderungenUndDateien();

            IEnumerable<IBT_Meldung> meldungEnum;

            // The same depot value as in AusgabePDFButtonFonds decides between the per-fund
            // factsheet and the current fund document.
            int internesFondsdepot = 999999;

            BT_FondsPortfolio portfolio = pHV.GetInvestmentanlagePortfolio();
            if (portfolio == null)
            {
                BT_MeldungsFactory fabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                var liste =
                    new BT_List<IBT_Meldung>
                        {
                            fabrik.GetBT_Meldung(BT_ST_Meldungsart.xBearbeitungNichtOK,
                                                 BT_ST_Meldung.e76_
                                                 ,
                                                 "Kein Fondsportfolio in der HV.")
                        };

                meldungEnum = liste;
                BT_List<BT_ErfassungsfeldInfo> efiListe = BT_BasisOF.MeldungInEfi(liste);

                //Meldungen muss wieder zurückgesetzt werden wegen Aufrufern
                Meldungen.Clear();
                return efiListe;
            }
            else
            {
                // Das Druckstück hängt an der jeweiligen Fondsklasse welche bei internen Depots safeNull ist.
                string druckstueckNummer = null;
                if (portfolio != null && portfolio.Depotnummer == internesFondsdepot)
                {
                    // The share at position _index is taken; an index outside the share list
                    // yields null, which ends with the missing-information error.
                    BT_FondsAnteil entsprechenderFondsanteil = portfolio.FondsAnteil.ElementAtOrDefault(_index);
                    if (entsprechenderFondsanteil != null)
                    {
                        var info = new BT_FondsInfo(_lebenProdukt, AktuellerBenutzer);
                        if (info != null)
                        {
                            // The first fund in the complete fund list with the share's
                            // Fondsnummer supplies DruckstueckNrFactsheetImPAD, e.g. _index 1
                            // picks the second share and then its fund's factsheet.
                            BT_Fonds fonds =
                                info.KompletteFondsliste.FirstOrDefault(
                                    _f => _f.Fondsnummer == entsprechenderFondsanteil.Fondsnummer);
                            if (fonds != null)
                                druckstueckNummer = fonds.DruckstueckNrFactsheetImPAD;
                        }
                    }
                }
                else if (portfolio != null && portfolio.Depotnummer != null)
                {
                    // Any other depot with a Depotnummer uses the current document number; a
                    // portfolio whose Depotnummer is null gets no number and so the error message.
                    var info = new BT_FondsInfo(_lebenProdukt, AktuellerBenutzer);
                    if (info != null)
                        druckstueckNummer = info.AktuelleDruckstueckNr;
                }

                bool hatDruckstueckNummer = false;
                if (!String.IsNullOrWhiteSpace(druckstueckNummer))
                {
                    SetzeKundenInformationen(druckstueckNummer, true, _lebenProdukt);

                    hatDruckstueckNummer = true;
                }

                if (!hatDruckstueckNummer)
                {
                    BT_MeldungsFactory fabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
                    var liste =
                        new BT_List<IBT_Meldung>
                            {
                                fabrik.GetBT_Meldung(BT_ST_Meldungsart.xBearbeitungNichtOK,
                                                     BT_ST_Meldung.e76_,
                                                     Resources.FehlerFondsInfoNichtVorhanden)
                            };

                    meldungEnum = liste;
                    BT_List<BT_ErfassungsfeldInfo> efiListe = BT_BasisOF.MeldungInEfi(liste);

                    //Meldungen muss wieder zurückgesetzt werden wegen Aufrufern
                    Meldungen.Clear();
                    return efiListe;
                }

                // From here on the flow matches the fund PDF: number set, PDF output, messages
                // passed to MeldungAusgeben.
                meldungEnum = NurDruckAusgabeAlsPdf(_zielPDF, false);
                return MeldungAusgeben(druckstueckNummer, meldungEnum);
            }
        }

        /// <summary>
        /// Produces the guarantee-fund PDF; unlike the other two it returns null, not a message
        /// list, when the product or its main insurance is missing.
        /// </summary>
        private IEnumerable<BT_ErfassungsfeldInfo> AusgabePDFButtonGarantiefonds(
            BT_Produkt _lebenProdukt, string _zielPDF)
        {
            // These checks run before Meldungen and Daten are cleared, so a null return leaves
            // earlier state untouched.
            if (_lebenProdukt == null)
                return null;

            //das Lebenproduct stellt nur die interfaces bereit
            BT_Elementarprodukt pHV = _lebenProdukt.GetHauptVersicherung();
            if (pHV == null)
                return null;

            //Meldungen ist in einer Basisklasse
            Meldungen.Clear();
            Daten.LoescheDokumentanforderungenUndDateien();

            // When no guarantee-fund info can be created for the main insurance, no customer
            // information is set, but the PDF output still runs.
            BT_GarantiefondsInfo gInfo = BT_GarantiefondsInfo.Create(pHV);
            if (gInfo != null)
                SetzeKundenInformationen(gInfo.DruckstueckNummer, true, _lebenProdukt);

            IEnumerable<IBT_Meldung> meldungEnum = NurDruckAusgabeAlsPdf(_zielPDF, false);
            // A missing info is passed to MeldungAusgeben as a null number instead of producing a
            // separate error.
            return MeldungAusgeben(gInfo != null ? gInfo.DruckstueckNummer : null, meldungEnum);
        }

        /// <summary>
        /// <para>Bestimmt das maximale Endalter anhand der Berufeliste und setzt es am Efi.</para>
        /// </summary>
        /// <param name="_person">Die Person an der sich orientiert wird.</param>
        /// <param name="_auspraegung">Die UnfaehigkeitsZusatzausprägung</param>
        /// <param name="_efi">EFI_ReadOnlyMax</param>
        public static void MaxEndalterAusBerufelisteZurBestueckungEfi(
            BT_Person _person,
            BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung,
            BT_ErfassungsfeldInfo<int?> _efi)
        {
            // Without a field there is nothing to update; all other inputs go straight to
            // BT_ZVS_Buz.
            if (_efi == null)
                return;

            IBT_Meldung meldung = null;
            // The profession-based maximum and its message come from BT_ZVS_Buz; a null result
            // leaves Max unchanged.
            int? neuMax = BT_ZVS_Buz.MaxEndalterAusBerufeliste(_person, _auspraegung, out meldung);

            // Max is only lowered: with Max 67 a result of 65 sets Max to 65 and the message text
            // as the error text, while a result of 70 keeps 67; a null Max always takes the
            // result. Afterwards a standard value above Max is cut to Max, and if either value is
            // null the lifted comparison is false and nothing changes.
            if (neuMax != null)
                if (_efi.Max == null || _efi.Max >= neuMax)
                {
                    _efi.Max = neuMax;
                    _efi.MaxFehlerText = meldung.Text;
                }

            // StandardWert umsetzen
            if (_efi.StandardWert > _efi.Max)
                _efi.StandardWert = _efi.Max;
        }

        /// <summary>
        /// Hiermit wird on the fly gerechnet um die BuzMaxEndaltler berechnung zu erhalten.
        /// </summary>
        /// <param name="_lebenProdukt">Das Lebenprodukt der im Antrag erfassten BU</param>
        /// <param name="_person">Der der Person als Aufruf immer V2 oder B </param>
        /// <param name="_aktuellerBenutzer">Der aktuelle Benutzer</param>
        /// <param name="_efi">Das Efi für das gewünschte Endalter Buz,</param>
        /// <param name="_partnerListe">Die im Antrag vorhandenen Partner,
        /// üblicherweise das Ergebnis von  _vp.Anwendungsfall.ExceptionIfNull("_vp.Anwendungsfall").GetAlleVsPSt().Select(_allev => _allev.Partner).ToBT_List() </param>

        public static void BestueckeEfiMitBuzMaxEndalterB(BT_Produkt _lebenProdukt, BT_Person _person,
            IBT_Benutzer _aktuellerBenutzer, BT_ErfassungsfeldInfo<int?> _efi,
            BT_List<BT_Partner> _partnerListe)
        {
            // Returns without change when the product, its main insurance or the field is missing.
            if (_lebenProdukt == null)
                return;
            if (_lebenProdukt.GetHauptVersicherung() == null)
                return;
            if (_efi == null)
                return;

            IBT_Meldung _meldung = null;
            // The maximum end age and its message are computed on the fly from product, person,
            // user and the application's partners.
            int? buzMaxEndalterB = BT_ZVS_Buz.BuzMaxEndalterB(_lebenProdukt, _person, _aktuellerBenutzer, _partnerListe, out _meldung);
            // Same lowering rule as the profession-based helper: a result of 60 against Max 65
            // sets Max to 60, a result of 70 keeps 65; here the standard value is not adjusted.
            if (buzMaxEndalterB != null && (_efi.Max == null || _efi.Max >= buzMaxEndalterB))
            {
                _efi.Max = buzMaxEndalterB;
                _efi.MaxFehlerText = _meldung.Text;
            }
        }

        #endregion
    }
}
