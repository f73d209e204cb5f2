/*
 * Builds the print selection for an offer by adding one bool? selection field per printable page
 * to a group of entry fields, chosen by the life product, the TAA and the current user's rights.
 * Each page is added through SeitenAuswahlEfiHinzufuegen, which takes the group, a key, the page
 * info and the product the page refers to, and returns the field, which some callers test for
 * null. For non-BAV products a cover letter is set up first, with a free text field whose
 * visibility and value are tied to the cover letter selection by group conditions. General pages
 * follow. Then come either the pension-commitment outsourcing pages or the standard offer pages,
 * which include a usually hidden second set for a second main insurance. Balance sheet, health and
 * accident notes, and BAV analysis or cost-benefit pages close the selection.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Antrag;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Business-Logik für Oberflächensteuerung
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// The add angebot druckauswahl.
        /// </summary>
        /// <param name="_gruppeAngebotMitPcAntrag">
        /// The _gruppe angebot mit pc antrag.
        /// </param>
        /// <param name="_lebenProdukt">
        /// The _leben produkt.
        /// </param>
        /// <remarks>
        /// Ersetzt Benutzersteuerung.AddAngebotDruckauswahl.
        /// </remarks>
        public void AddAngebotDruckauswahl(BT_ErfassungsfeldInfo _gruppeAngebotMitPcAntrag, BT_Produkt _lebenProdukt)
        {
            // With IstBUkompass no second main insurance is used, so prod2Hv is null and every
            // later second-HV check receives null.
            BT_Produkt prod2Hv = this.IstBUkompass ? null : this.LebenProduktMitZweiterHV;
            // hv2Bez is only used as a display suffix for the second-HV entries. When prod2Hv is
            // null it is empty, so a suffix built from it is a single space.
            string hv2Bez = prod2Hv != null ? prod2Hv.GetHauptVersicherung().Bezeichnung : string.Empty;

            // Only non-BAV products get the cover letter and its free text.
            if (!_lebenProdukt.IstBav())
            {
                // The cover letter field is kept because its key and value drive the two group
                // conditions added below.
                BT_ErfassungsfeldInfo<bool?> efiAnschreiben = this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag, 
                    "Anschreiben", 
                    BT_SeitenAuswahlInfo.Anschreiben, 
                    _lebenProdukt, 
                    true);

                // A null field means no cover letter entry was added, and the whole free text
                // setup is skipped.
                if (efiAnschreiben != null)
                {
                    // A second page info is created for the same cover letter key so that its
                    // document request can be read. Create may return null, in which case the free
                    // text field is not added at all.
                    BT_SeitenAuswahlInfo anschreiben = BT_SeitenAuswahlInfo.Create(
                        BT_SeitenAuswahlInfo.Anschreiben.Schluessel, _lebenProdukt, this.TAA);

                    if (anschreiben != null)
                    {
                        // Only the first document request is used, and it is null when there is
                        // none. The free text is stored on this request, so the entered text and
                        // the printed text are the same object value.
                        BT_Dokumentanforderung da =
                            anschreiben.LiefereDokumentAnforderungen(this.TAA, _lebenProdukt).FirstOrDefault();
                        // The field comes from a factory property, and a null result skips the
                        // free text entirely.
                        BT_ErfassungsfeldInfo<string> efiFreitext = BT_LebenEfiFactory.AnschreibenIndividuellFreitextEfi;
                        if (efiFreitext != null)
                        {
                            // The standard text is set before the request is read, so a request
                            // without text can fall back to it. The condition tuples built below
                            // also carry it.
                            efiFreitext.StandardWert =
                                "Sie erhalten mit diesem Schreiben das gewünschte Angebot.\nHaben Sie noch Fragen? Rufen Sie uns an. Wir beraten Sie gerne persönlich.";
                            // Without a document request the field keeps the standard text only as
                            // its standard value, and Wert is not set here.
                            if (da != null)
                            {
                                // Only null is replaced. An empty string entered earlier is kept
                                // as it is and is not reset to the standard text.
                                if (da.Freitext == null)
                                {
                                    da.Freitext = efiFreitext.StandardWert;
                                }

                                // The field shows the request's text, which after the previous
                                // step is never null, so the Split below cannot fail on null.
                                efiFreitext.Wert = da.Freitext;
                                // Lines are counted by splitting on '\n'. The standard text has
                                // one '\n', which gives 2 parts, so it is allowed. A text with 12
                                // '\n' gives 13 parts and gets the error message, while the text
                                // itself stays unchanged.
                                if (efiFreitext.Wert.Split('\n').Length > 12)
                                {
                                    // The error is attached to the field as a message and does not
                                    // stop the page setup.
                                    efiFreitext.AddMeldung(
                                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                            BT_ST_Meldungsart.Fehler, null, "Bitte nicht mehr als 12 Zeilen benutzen"));
                                }
                            }

                            // The field is added even when no document request exists, so the user
                            // can still see and edit the text.
                            _gruppeAngebotMitPcAntrag.Add(efiFreitext);

                            // Achtung: Reihenfolge beachten. Erst das Anschreiben-Efi anlegen, dann das Freitext-Efi,
                            // dann die Efis für Merkblätter und ggf. den Flexkonstruktor!

                            // Wenn das Anschreiben rausfliegt, soll anschreibenindividuell auch nicht angezeigt werden
                            if ((efiAnschreiben.Wert == true) != true)
                            {
                                // Wert is a bool?. Null and false both make the comparison false,
                                // so the free text is hidden unless the cover letter is explicitly
                                // selected (true).
                                efiFreitext.AddUnsichtbarUndKeinSetter();
                            }

                            // Es können hier Bedingungen hinzugefügt werden, da die Efis zur Gruppe hinzugefügt wurden. Ohne die obere Zeile ist das nicht gewährleistet.
                            _gruppeAngebotMitPcAntrag.AddBedingung(
                                BT_BedingungFabrik.DelUnsichtbarSetterNichtAufrufen(
                                    efiAnschreiben.Schluessel, BT_Vergleich.Gleich, true, efiFreitext.Schluessel));
                            // A single tuple of null and the standard text is handed to the value
                            // condition as its ignore actions. It has to be built after
                            // StandardWert is set on the field.
                            Tuple<string, object>[] ignoreAktions =
                                new[] { new Tuple<string, object>(null, efiFreitext.StandardWert) };
                            // This second condition also keys on the cover letter being selected
                            // (true) and targets the free text field, alongside the visibility
                            // condition above.
                            _gruppeAngebotMitPcAntrag.AddBedingung(
                                BT_BedingungFabrik.Wert(
                                    efiAnschreiben.Schluessel, 
                                    BT_Vergleich.Gleich, 
                                    true, 
                                    efiFreitext.Schluessel, 
                                    ignoreAktions));
                        }
                    }
                }
            }

            // Sonderblatt nur erlaubt, wenn der User SoldatenNBL darf
            if (this.IstSonderblattFuerDUKlauselFuerSoldatenNBLErlaubt(_lebenProdukt, this.AktuellerBenutzer))
            {
                // The key is taken from the page info's own Schluessel, as with most pages below.
                // Other pages pass literal keys instead.
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag, 
                    BT_SeitenAuswahlInfo.SonderblattFuerDUKlauselFuerSoldatenNBL.Schluessel, 
                    BT_SeitenAuswahlInfo.SonderblattFuerDUKlauselFuerSoldatenNBL, 
                    _lebenProdukt);
            }

            // The proposal page and the general pages after it are considered for BAV and non-BAV
            // products alike.
            if (this.IstAbsicherungsvorschlagSeiteErlaubt(_lebenProdukt))
            {
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    BT_SeitenAuswahlInfo.Absicherungsvorschlag.Schluessel,
                    BT_SeitenAuswahlInfo.Absicherungsvorschlag,
                    _lebenProdukt);
            }

            // The table of contents is added without any condition, so it is offered for every
            // product.
            this.SeitenAuswahlEfiHinzufuegen(
                _gruppeAngebotMitPcAntrag,
                BT_SeitenAuswahlInfo.Inhaltsverzeichnis.Schluessel,
                BT_SeitenAuswahlInfo.Inhaltsverzeichnis,
                _lebenProdukt);

            if (this.IstAngebotsblattWiederanlageSeiteErlaubt(_lebenProdukt))
            {
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    BT_SeitenAuswahlInfo.AngebotsblattWiederanlage.Schluessel,
                    BT_SeitenAuswahlInfo.AngebotsblattWiederanlage,
                    _lebenProdukt);
            }

            // These three pages are allowed or refused together by one check, and are added in the
            // fixed order Y652, Y653, LV005_511.
            if (this.IstPallasSonderseitenErlaubt(_lebenProdukt))
            {
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    BT_SeitenAuswahlInfo.Y652.Schluessel,
                    BT_SeitenAuswahlInfo.Y652,
                    _lebenProdukt);
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    BT_SeitenAuswahlInfo.Y653.Schluessel,
                    BT_SeitenAuswahlInfo.Y653,
                    _lebenProdukt);
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    BT_SeitenAuswahlInfo.LV005_511.Schluessel,
                    BT_SeitenAuswahlInfo.LV005_511,
                    _lebenProdukt);
            }

            // This is the only page check here that does not take the product.
            if (this.IstVersorgungsanalyseSeiteErlaubt())
            {
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    BT_SeitenAuswahlInfo.Versorgungsanalyse.Schluessel, 
                    BT_SeitenAuswahlInfo.Versorgungsanalyse,
                    _lebenProdukt);
            }

            // The employer's pension commitment page needs all three conditions: a BAV product,
            // Durchfuehrungsweg DI, and no BAV serial offer. It uses the literal key
            // "VersorgungsverpflichtungArbeitgeber".
            if (_lebenProdukt.IstBav() && _lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.DI 
                && !this.IstSerienangebotBAV)
            {
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    "VersorgungsverpflichtungArbeitgeber",
                    BT_SeitenAuswahlInfo.VersorgungsverpflichtungArbeitgeber,
                    _lebenProdukt);
            }

            // The else of this condition holds the standard offer pages, so a pension-commitment
            // outsourcing in a BAV serial offer gets the standard pages instead of the outsourcing
            // pages.
            if (_lebenProdukt.IstAuslagerungPensionszusage() && !this.IstSerienangebotBAV)
            {
                // Both outsourcing flags are read once and reused by the separate checks below.
                // Either one, both or neither may be set.
                var hatAuslTaldaza = _lebenProdukt.HatAuslagerungTaldaza();
                var hatAuslRaldator = _lebenProdukt.HatAuslagerungRaldator();

                BT_Produkt raldatorProd = null;
                // RALDATOR pages are linked to the product of the first further TAA. With no further
                // TAA, raldatorProd stays null and is still passed to every RALDATOR entry below.
                if (hatAuslRaldator && this.TAA.WeitereTAAs.Count > 0)
                {
                    // Bei AV wird der Wert für die RALDATOR im 1. weiteren TAA abgelegt
                    raldatorProd = this.TAA.WeitereTAAs.FirstOrDefault().GetErstesLebenProdukt();
                }

                // The outsourcing proposal page is always offered in this branch. Notes, short
                // info and offers follow per outsourcing type (TALDAZA, RALDATOR).
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    BT_SeitenAuswahlInfo.VorschlagAuslagerung.Schluessel,
                    BT_SeitenAuswahlInfo.VorschlagAuslagerung,
                    _lebenProdukt);

                // The TALDAZA and RALDATOR checks are split into several blocks to fix the add
                // order: both notes first, then TALDAZA short info, leaflets and offer, then the
                // RALDATOR offer and its pages.
                if (hatAuslTaldaza)
                {
                    this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        BT_SeitenAuswahlInfo.HinweisVorschlagTaldaza.Schluessel,
                        BT_SeitenAuswahlInfo.HinweisVorschlagTaldaza,
                        _lebenProdukt);
                }

                if (hatAuslRaldator)
                {
                    // The RALDATOR note is linked to raldatorProd and not to the main product.
                    this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        BT_SeitenAuswahlInfo.HinweisVorschlagRaldator.Schluessel,
                        BT_SeitenAuswahlInfo.HinweisVorschlagRaldator,
                        raldatorProd);
                }

                if (hatAuslTaldaza)
                {
                    this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        BT_SeitenAuswahlInfo.AuslagerungKurzinfo.Schluessel,
                        BT_SeitenAuswahlInfo.AuslagerungKurzinfo,
                        _lebenProdukt);

                    // The leaflet field uses the literal key "AuslagerungMerkblaetter" with the
                    // leaflet directory page info. Its current Wert decides right away whether the
                    // leaflet documents are sorted in. The value is read directly, without a null
                    // check.
                    bool merkblaetterAusgewaehlt = this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag, 
                        "AuslagerungMerkblaetter",
                        BT_SeitenAuswahlInfo.AuslagerungMerkblaetterVerzeichnis,
                        _lebenProdukt).Wert == true;

                    if (merkblaetterAusgewaehlt)
                    {
                        // The leaflet document requests are created from the main product and
                        // handed to SortiereDokumente only while the leaflet entry is selected
                        // (true). Null or false skips this step.
                        this.SortiereDokumente(BT_SeitenAuswahlInfo.AuslagerungMerkblaetter(this.TAA, _lebenProdukt).ErstelleDokumentAnforderungen(_lebenProdukt));
                    }

                    this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        BT_SeitenAuswahlInfo.AngebotTaldaza.Schluessel,
                        BT_SeitenAuswahlInfo.AngebotTaldaza,
                        _lebenProdukt);
                    // TALDAZA value progressions and explanations need both the user right and an
                    // insurance-form TALDAZA.
                    if (this.IstRechtVorhanden(BT_Rechtezugriff.bAV_VerlaufswerteTaldazaErlaubt) && _lebenProdukt.IstTaldazaVersicherungsfoermig())
                    {
                        // This uses the key "Verlaufswerte", the same key the standard branch
                        // uses. Both sit in opposite branches of the outsourcing check, so they
                        // never meet in one call.
                        BT_ErfassungsfeldInfo<bool?> efiVerlaufswerteTaldaza = this.SeitenAuswahlEfiHinzufuegen(
                            _gruppeAngebotMitPcAntrag,
                            "Verlaufswerte",
                            BT_SeitenAuswahlInfo.Verlaufswerte(_lebenProdukt, this.TAA),
                            _lebenProdukt);
                        // The " TALDAZA" suffix tells these entries apart from the RALDATOR ones that have
                        // the same page type.
                        efiVerlaufswerteTaldaza.AnzeigeText += " TALDAZA";
                        // Like the value progressions, this field gets the TALDAZA suffix right
                        // after it is added.
                        BT_ErfassungsfeldInfo<bool?> efiErlaeuterungenHinweiseTaldaza =
                            this.SeitenAuswahlEfiHinzufuegen(
                                _gruppeAngebotMitPcAntrag,
                                "ErlaeuterungenHinweise",
                                BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(_lebenProdukt, this.TAA),
                                _lebenProdukt);
                        efiErlaeuterungenHinweiseTaldaza.AnzeigeText += " TALDAZA";
                    }
                }

                if (hatAuslRaldator)
                {
                    // The RALDATOR offer is linked to raldatorProd, which is null when no further
                    // TAA exists.
                    this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        BT_SeitenAuswahlInfo.AngebotRaldator.Schluessel,
                        BT_SeitenAuswahlInfo.AngebotRaldator,
                        raldatorProd);
                    // These keys differ from the TALDAZA keys "Verlaufswerte" and
                    // "ErlaeuterungenHinweise", so both sets can be in the group at the same time.
                    // The page info is built from the main product, while the product passed is
                    // raldatorProd.
                    BT_ErfassungsfeldInfo<bool?> efiVerlaufRaldator = this.SeitenAuswahlEfiHinzufuegen(
                            _gruppeAngebotMitPcAntrag,
                            "VerlaufswerteWeitererTaa",
                            BT_SeitenAuswahlInfo.Verlaufswerte(_lebenProdukt, this.TAA),
                            raldatorProd);
                    // The " RALDATOR" suffix marks the entries that belong to the further TAA.
                    efiVerlaufRaldator.AnzeigeText += " RALDATOR";
                    // This field is used without a null check, in the same way as the progression
                    // field above.
                    BT_ErfassungsfeldInfo<bool?> efiErlaeuterungenHinweis = 
                        this.SeitenAuswahlEfiHinzufuegen(
                            _gruppeAngebotMitPcAntrag,
                            "ErlaeuterungenHinweiseWeitererTaa",
                            BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(_lebenProdukt, this.TAA),
                            raldatorProd);
                    efiErlaeuterungenHinweis.AnzeigeText += " RALDATOR";
                }
            }
            
            else
            {
                // The product's IstWertkonto() method chooses the three value account pages. The
                // class property IstWertkonto is a separate check that decides the offer,
                // progression and explanation pages below.
                if (_lebenProdukt.IstWertkonto())
                {
                    // Kurzbeschreibung, Berechnungsgrundlagen, Ergebnis für Versorgungsberechtigten
                    this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                         "Kurzbeschreibung",
                         BT_SeitenAuswahlInfo.Kurzbeschreibung,
                         _lebenProdukt);

                    this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        "Berechnungsgrundlagen",
                        BT_SeitenAuswahlInfo.Berechnungsgrundlagen,
                        _lebenProdukt);

                    this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        "ErgebnisVersorgungsberechtigter",
                        BT_SeitenAuswahlInfo.ErgebnisVersorgungsberechtigter,
                        _lebenProdukt);
                }

                // Value accounts get no offer page. All other products get the offer built from
                // the main product and the TAA.
                if (!this.IstWertkonto)
                {
                    this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        "Angebot",
                        BT_SeitenAuswahlInfo.Angebot(_lebenProdukt, this.TAA),
                        _lebenProdukt);
                }

                // The check receives prod2Hv even when it is null. A second offer is then linked
                // to prod2Hv rather than to the main product.
                if (this.IstZweitesAngebotErlaubt(prod2Hv))
                {
                    BT_ErfassungsfeldInfo<bool?> efi2Hv = this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        "Angebot2HV",
                        BT_SeitenAuswahlInfo.Angebot(prod2Hv, this.TAA),
                        prod2Hv);
                    // The field gets a space and the second main insurance's name appended, so it
                    // can be told apart from the main offer. Users without EntwicklerSicht get the
                    // field marked invisible, though it is still in the group.
                    if (efi2Hv != null)
                    {
                        efi2Hv.AnzeigeText += " " + hv2Bez;
                        if (!this.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                        {
                            efi2Hv.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                    }
                }

                // The as-cast gives null when the TAA is not a BT_Antrag. That null is passed on
                // to ErgebnisVoranfrageAnzeigen unchanged.
                if (BT_LebenBasis.ErgebnisVoranfrageAnzeigen(this.TAA as BT_Antrag)) 
                {
                    this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        BT_SeitenAuswahlInfo.Vorabanfrage.Schluessel,
                        BT_SeitenAuswahlInfo.Vorabanfrage,
                        _lebenProdukt);
                }

                // The progression page needs both the page check and the absence of a value
                // account.
                if (this.IstVerlaufswerteSeiteErlaubt(_lebenProdukt) && !this.IstWertkonto)
                {
                    this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        "Verlaufswerte",
                        BT_SeitenAuswahlInfo.Verlaufswerte(_lebenProdukt, this.TAA),
                        _lebenProdukt);
                }

                // This follows the same pattern as the second offer: literal key with "2HV", page
                // info from prod2Hv, name suffix, and hidden unless EntwicklerSicht.
                if (this.IstZweiteVerlaufswerteSeiteErlaubt(prod2Hv))
                {

                    BT_ErfassungsfeldInfo<bool?> efi2Hv = this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        "Verlaufswerte2HV",
                        BT_SeitenAuswahlInfo.Verlaufswerte(prod2Hv, this.TAA),
                        prod2Hv);
                    if (efi2Hv != null)
                    {
                        efi2Hv.AnzeigeText += " " + hv2Bez;
                        if (!this.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                        {
                            efi2Hv.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                    }
                }

                // The explanations page uses the same double condition as the progression page:
                // the page check and no value account.
                if (this.IstErlaeuterungenHinweiseSeiteErlaubt(_lebenProdukt) && !this.IstWertkonto)
                {
                    this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    "ErlaeuterungenHinweise",
                    BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(_lebenProdukt, this.TAA),
                    _lebenProdukt);
                }

                // This is the third second-HV entry, built and hidden by the same rules as the
                // other two.
                if (this.IstZweiteErlaeuterungenHinweiseSeiteErlaubt(prod2Hv))
                {
                    BT_ErfassungsfeldInfo<bool?> efi2Hv = this.SeitenAuswahlEfiHinzufuegen(
                        _gruppeAngebotMitPcAntrag,
                        "ErlaeuterungenHinweise2HV",
                        BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(prod2Hv, this.TAA),
                        prod2Hv);
                    if (efi2Hv != null)
                    {
                        efi2Hv.AnzeigeText += " " + hv2Bez;
                        if (!this.IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                        {
                            efi2Hv.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                    }
                }
            }

            // From here on the pages are considered after either branch, for outsourcing and
            // standard offers alike.
            if (this.IstSeiteBilanzielleAuswirkungenErlaubt(_lebenProdukt))
            {
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    "BilanzielleAuswirkungen",
                    BT_SeitenAuswahlInfo.BilanzielleAuswirkungen,
                    _lebenProdukt);
            }

            // The check receives the TAA's health and accident supplement products. The page info
            // is created twice from the TAA, once for its key and once as the page.
            if (this.IstHinweiseZurKrankenUndOderUnfallversicherungErlaubt(_lebenProdukt, this.TAA.GetKrankenProdukt(), this.TAA.GetUnfallZusatzProdukt()))
            {
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    BT_SeitenAuswahlInfo.HinweiseZurKrankenUndOderUnfallVersicherung(this.TAA).Schluessel,
                    BT_SeitenAuswahlInfo.HinweiseZurKrankenUndOderUnfallVersicherung(this.TAA),
                    _lebenProdukt);
            }

            // BAV products get the analysis pages. Only non-BAV products reach the cost-benefit
            // check in the else-if.
            if (_lebenProdukt.IstBav())
            {
                // WieCheckAnalyse: Analyseseite 
                if (this.IstBavAnalyseseiteVariantenErlaubt(_lebenProdukt))
                {
                    // The variant overview has its own check and does not depend on the result
                    // pages below.
                    this.SeitenAuswahlEfiHinzufuegen(
                            _gruppeAngebotMitPcAntrag,
                            BT_SeitenAuswahlInfo.UebersichtVarianten.Schluessel,
                            BT_SeitenAuswahlInfo.UebersichtVarianten,
                            _lebenProdukt);
                }
                // WieCheckAnalyse: Ergebnisseiten
                if (this.SindBavAnalyseseitenErlaubt(_lebenProdukt, false) && !this.IstWertkonto)
                {
                    // The four result pages are added together, in the order employee, salary
                    // statement, tax calculation, employer. This needs SindBavAnalyseseitenErlaubt
                    // with false and no value account.
                    this.SeitenAuswahlEfiHinzufuegen(
                            _gruppeAngebotMitPcAntrag,
                            BT_SeitenAuswahlInfo.ErgebnisseArbeitnehmer.Schluessel,
                            BT_SeitenAuswahlInfo.ErgebnisseArbeitnehmer,
                            _lebenProdukt);
                    this.SeitenAuswahlEfiHinzufuegen(
                            _gruppeAngebotMitPcAntrag,
                            BT_SeitenAuswahlInfo.Gehaltsabrechnung.Schluessel,
                            BT_SeitenAuswahlInfo.Gehaltsabrechnung,
                            _lebenProdukt);
                    this.SeitenAuswahlEfiHinzufuegen(
                            _gruppeAngebotMitPcAntrag,
                            BT_SeitenAuswahlInfo.ErgebnisseSteuerrechnung.Schluessel,
                            BT_SeitenAuswahlInfo.ErgebnisseSteuerrechnung,
                            _lebenProdukt);
                    this.SeitenAuswahlEfiHinzufuegen(
                            _gruppeAngebotMitPcAntrag,
                            BT_SeitenAuswahlInfo.ErgebnisseArbeitgeber.Schluessel,
                            BT_SeitenAuswahlInfo.ErgebnisseArbeitgeber,
                            _lebenProdukt);
                }
            }
            else if (this.AufwandsUndLeistungsrechnungSeiteErlaubt(_lebenProdukt))
            {
                // The cost-benefit page uses the literal key "AufwandsLeistungsrechnung" and is
                // the last entry added to the group.
                this.SeitenAuswahlEfiHinzufuegen(
                    _gruppeAngebotMitPcAntrag,
                    "AufwandsLeistungsrechnung",
                    BT_SeitenAuswahlInfo.AufwandsLeistungsrechnung,
                    _lebenProdukt);
            }
        }
    }
}
