/*
 * Builds the set of document requests for printing a life-insurance application and its consumer
 * information. Each page is added by calling AktualisiereDokAnforderungen on a
 * BT_SeitenAuswahlInfo entry, with TAA or a passed-in business case as the target.
 * SetzeDruckausgabeAntragAusfertigungFuerEvrador handles the application pages. For a pension-fund
 * outsourcing with further TAAs, it calls itself once more for the first life product of the first
 * further TAA. The consumer-information methods add VVG pages for the life product, a second
 * main-insurance product, and the health and accident products, and each page depends on its own
 * Ist…Erlaubt or X…Zusteuern check.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Adds every application page for one life product. _hinweisseitenHinzu wins over
        /// _hinweisseitenX88xZusteuern, because the X88x notice pages are added only when the first
        /// flag is false. _ba874Drucken lets a caller suppress BA874; the recursive call uses it to
        /// avoid a second BA874 request.
        /// </summary>
        public void SetzeDruckausgabeAntragAusfertigungFuerEvrador(BT_Produkt _lebenProdukt, bool _hinweisseitenHinzu = true, bool _hinweisseitenX88xZusteuern = false, bool _ba874Drucken = true)
        {
            // A null product adds nothing. This also ends the recursive call when the further TAA
            // returns no first life product.
            if (_lebenProdukt == null) { return; }
            #region Allgemein

            // Pension-commitment pages come first. The balance-sheet page has its own check and is
            // never added for a product that is not a pension commitment.
            if (_lebenProdukt.IstPensionszusage())
            {
                BT_SeitenAuswahlInfo.VersorgungsverpflichtungArbeitgeber.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);

                if (IstSeiteBilanzielleAuswirkungenErlaubt(_lebenProdukt))
                {
                    BT_SeitenAuswahlInfo.BilanzielleAuswirkungen.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                }
            }

            #region Antrag

            if (IstAntragsSeiteErlaubt(_lebenProdukt))
            {
                // Antrag(_lebenProdukt) picks the application page for this product. For a value
                // account, the same page is requested a second time for the product whose ID is
                // "Sozialversicherung" in VerkaufsProdukt.Produkt.
                BT_SeitenAuswahlInfo.Antrag(_lebenProdukt).AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);

                if (_lebenProdukt.IstWertkonto())
                {
                    BT_SeitenAuswahlInfo.Antrag(_lebenProdukt).AktualisiereDokAnforderungen(VerkaufsProdukt.Produkt.FirstOrDefault(x => x.ID == "Sozialversicherung"), TAA, true);
                }

                // The "as" cast passes null when TAA is not a BT_Antrag. What happens then is left
                // to ErgebnisVoranfrageAnzeigen.
                if (ErgebnisVoranfrageAnzeigen(TAA as BT_Antrag))
                {
                    BT_SeitenAuswahlInfo.Vorabanfrage.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                }
            }
            if (_hinweisseitenHinzu)
            {
                // Support funds and Taldaza outsourcing get no notice pages here. For support funds
                // they are added in the BAV block below.
                if (!_lebenProdukt.IstUnterstuetzungskasse() && !_lebenProdukt.IstTaldazaAuslagerungGewuenscht())
                {
                    SetzeHinweisseiten(Antrag, true, _lebenProdukt);

                    // The second main-insurance product is ignored in BU-Kompass mode. Basis
                    // pensions never get its notice pages.
                    var _mehrProdukt = IstBUkompass ? null : LebenProduktMitZweiterHV;

                    if (_mehrProdukt != null && !_lebenProdukt.IstBasisRente())
                    {
                        SetzeHinweisseiten(Antrag, true, _mehrProdukt);
                    }
                }
            }
            else if (_hinweisseitenX88xZusteuern)
            {
                if (!_lebenProdukt.IstUnterstuetzungskasse() && !_lebenProdukt.IstTaldazaAuslagerungGewuenscht())
                {
                    //Handhabung Hinweisseiten
                    SetzeX88xHinweisseiten(Antrag, true, _lebenProdukt);

                    var _mehrProdukt = IstBUkompass ? null : LebenProduktMitZweiterHV;

                    if (_mehrProdukt != null && !_lebenProdukt.IstBasisRente())
                    {
                        SetzeX88xHinweisseiten(Antrag, true, _mehrProdukt);
                    }
                }
            }
            // Support funds get their attachments in the BAV block instead, right after UkAntrag.
            // That call sits inside IstBav, so a support fund gets them only when it is also BAV.
            if (!_lebenProdukt.IstUnterstuetzungskasse())
            {
                SetzeAlleBenoetigteAnlagenZumAntrag(_lebenProdukt);
            }
            if (IstDauerzulagenantragErlaubt(_lebenProdukt))
            {
                BT_SeitenAuswahlInfo.Dauerzulagenantrag.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                BT_SeitenAuswahlInfo.AusfuellhilfeZumDauerzulagenAntrag.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
            }

            #endregion Antrag

            #region Duebelblatt und Beratungsbogen

            if (!_lebenProdukt.IstBav())
            {
                // The consultation form is added here for non-BAV products and near the end of the
                // BAV block for BAV products. So each call adds it once, whichever branch applies.
                SetzeBeratungsbogen(TAA, _lebenProdukt);
            }

            #endregion Duebelblatt und Beratungsbogen

            #region Einwilligungserklaerung Telefon

            if (IstEinwilligungserklaerungTelefonSeiteErlaubt(_lebenProdukt, Antrag))
            {
                BT_SeitenAuswahlInfo.EinwilligungserklaerungTelefonEmail.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
            }

            #endregion Einwilligungserklaerung Telefon

            #endregion Allgemein

            #region BAV

            if (_lebenProdukt.IstBav())
            {
                string _raldatorID = null;

                if (_lebenProdukt.IstUnterstuetzungskasse())
                {
                    BT_Partner _raldatorMitglied = null;

                    // The member number comes from the first employer linked to the insured person
                    // of the main insurance. With no insured person or no employer, _raldatorID
                    // stays null.
                    var _versicherte = _lebenProdukt.GetVersichertePersonHV(PartnerListe);

                    if (_versicherte != null)
                    {
                        _raldatorMitglied = TAA.GetArbeitgeber(_versicherte.PartnerID).FirstOrDefault();
                    }

                    _raldatorID = _raldatorMitglied == null ? null : _raldatorMitglied.GetRaldatorMitgliedsnummer();

                    // With no member number (null or empty), the membership declaration BA644 is
                    // added here and the statutes BA651 are added further down. A set member
                    // number skips both pages.
                    if (string.IsNullOrEmpty(_raldatorID))
                    {
                        BT_SeitenAuswahlInfo.BA644BeitrittserklaerungRaldator.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                    }

                    BT_SeitenAuswahlInfo.UkAntrag.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);

                    SetzeAlleBenoetigteAnlagenZumAntrag(_lebenProdukt);

                    // Support funds get their notice pages here instead of in the block above.
                    // This happens even with Taldaza outsourcing, which the block above skips.
                    if (_hinweisseitenHinzu)
                    {
                        SetzeHinweisseiten(Antrag, true, _lebenProdukt);
                    }
                    else if (_hinweisseitenX88xZusteuern)
                    {
                        SetzeX88xHinweisseiten(Antrag, true, _lebenProdukt);
                    }

                    BT_SeitenAuswahlInfo.BA642VerpfaendungsvereinbarungRaldator.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                }

                if (_lebenProdukt.HatZuzahlungen())
                {
                    BT_SeitenAuswahlInfo.ZuzahlungBav.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                }


                if (_lebenProdukt.IstTaldazaAuslagerungGewuenscht())
                {
                    BT_SeitenAuswahlInfo.Dienstleisterliste.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                }

                // Employer-financed BAV and value accounts get no remuneration agreement. For all
                // others, Verguetungsvereinbarung(TAA) chooses the page from the business case.
                if (!_lebenProdukt.IstArbeitgeberfinanzierteBav() && !_lebenProdukt.IstWertkonto())
                {
                    BT_SeitenAuswahlInfo.Verguetungsvereinbarung(TAA).AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                }

                if (_lebenProdukt.IstVervielfaeltigung40b())
                {
                    BT_SeitenAuswahlInfo.ZusatzvereinbarungBav(_lebenProdukt).AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                }

                if (_lebenProdukt.IstUnterstuetzungskasse())
                {
                    // The output scope is built from Daten and decides whether statutes, fee
                    // schedule and benefit plan are needed.
                    BT_UmfangDerAusgabeReiterAusgabe _umfang = BT_UmfangDerAusgabeReiterAusgabe.Create(Daten);

                    // Statutes, fee schedule and benefit plan are left out only for the Evrador
                    // application scope without pension-commitment outsourcing. When no scope can
                    // be created (null), they are always added.
                    if (_umfang == null || _umfang.Schluessel != BT_UmfangDerAusgabeReiterAusgabe.AntragAusfertigungEVRADOR.Schluessel || _lebenProdukt.IstAuslagerungPensionszusage())
                    {
                        if (string.IsNullOrEmpty(_raldatorID))
                        {
                            BT_SeitenAuswahlInfo.BA651SatzungRaldator.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                        }

                        BT_SeitenAuswahlInfo.BA652GebuehrenordnungRaldator.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);

                        // HatBolz is tested first. A product for which both checks hold gets only
                        // the BA640 plan; the BA641 plan comes only when HatBolz is false.
                        if (_lebenProdukt.HatBolz())
                        {
                            BT_SeitenAuswahlInfo.BA640AllgemeinerLeistungsplanBolz.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                        }
                        else if (_lebenProdukt.HatLeistungszusage())
                        {
                            BT_SeitenAuswahlInfo.BA641AllgemeinerLeistungsplanLz.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                        }
                    }
                }

                if (_lebenProdukt.IstAuslagerungPensionszusage())
                {
                    // For a pension fund the agreement is needed only together with Taldaza
                    // outsourcing. Every other outsourcing target always needs it.
                    if (!_lebenProdukt.IstPensionsfonds() || _lebenProdukt.HatAuslagerungTaldaza())
                    {
                        // Skipped when BA786 is already requested. This can happen when the
                        // recursive call below keeps earlier requests because of Taldaza
                        // outsourcing.
                        if (!Daten.HatDokumentanforderung(BT_SeitenAuswahlInfo.BA786VereinbarungVersorgungsverpflichtungen.Schluessel))
                        {
                            BT_SeitenAuswahlInfo.BA786VereinbarungVersorgungsverpflichtungen.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                        }
                    }
                }

                if (_lebenProdukt.IstWertkonto())
                {
                    // A value account always gets all five value-account documents together.
                    BT_SeitenAuswahlInfo.EinzelvereinbarungWertkonto.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                    BT_SeitenAuswahlInfo.TreuhandvertragWertkonto.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                    BT_SeitenAuswahlInfo.Verwendungsantrag.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                    BT_SeitenAuswahlInfo.Umwandlungsvereinbarung.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                    BT_SeitenAuswahlInfo.BA880DatenmeldeblattWertkonto.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                }

                if (IstBA818Erlaubt(_lebenProdukt))
                {
                    BT_SeitenAuswahlInfo.BA818_Grenzgaengervereinbarung.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                }

                // Bav
                SetzeBeratungsbogen(TAA, _lebenProdukt);

                // The caller's flag and IstBA874Erlaubt must both allow BA874.
                if (_ba874Drucken && IstBA874Erlaubt(_lebenProdukt))
                {
                    BT_SeitenAuswahlInfo.BA874VersorgungsberechtigungImTodesfall.AktualisiereDokAnforderungen(_lebenProdukt, TAA, true);
                }
            }

            #region Ausgabe für den ersten Leben-Hauptvertrag der weiteren TAA bei Auslagerung in den Pensionsfonds
            // Runs only for outsourcing into a pension fund when TAA has at least one further TAA.
            // Only the first further TAA is read.
            if (_lebenProdukt.IstAuslagerungPensionszusage() && _lebenProdukt.IstPensionsfonds() && TAA.WeitereTAAs.Count > 0)
            {
                BT_Produkt _ersterLebenHauptvertrag = TAA.WeitereTAAs.FirstOrDefault().GetErstesLebenProdukt();
                // The recursion ends after one extra level. Inside the nested call TAA is
                // unchanged, so GetErstesLebenProdukt returns the product just passed in. The
                // comparison is then equal, and no third call follows.
                if(_ersterLebenHauptvertrag != _lebenProdukt)
                {
                    // Without outsourcing to the Taldaza, every request collected so far for this
                    // product is dropped. Only the pages of the further main contract then remain.
                    // With Taldaza outsourcing the pages of both products are kept.
                    if (!_lebenProdukt.HatAuslagerungTaldaza())
                    {
                        // Clear empties the whole Dokumentanforderung collection of Daten,
                        // including the pages added earlier in this call, and not only those of
                        // this product.
                        Daten.Dokumentanforderung.Clear();
                    }
                    // BA874 is suppressed in the nested call when it is already requested.
                    // Example: with Taldaza outsourcing and BA874 added in the first pass, _ba874
                    // is false. Without Taldaza the list was just cleared, so _ba874 equals
                    // _ba874Drucken.
                    bool _ba874 = _ba874Drucken && !Daten.HatDokumentanforderung(BT_Enumerationen.SeitenID.BA874VersorgungsberechtigungImTodesfall.ToString());
                    SetzeDruckausgabeAntragAusfertigungFuerEvrador(_ersterLebenHauptvertrag, _hinweisseitenHinzu, _hinweisseitenX88xZusteuern, _ba874);
                }
            }
            #endregion
            #endregion BAV
        }

        /// <summary>
        /// Unlike the methods around it, this one adds the analysis pages to the passed-in _daten
        /// and not to TAA. The employee results and payroll pages are always added. The variant
        /// overview is added only when its check allows it.
        /// </summary>
        public void SetzeAusgabeSteuerSvAnalyse(BT_Produkt _lebenProdukt, BT_Geschaeftsvorgang _daten)
        {
            if (IstBavAnalyseseiteVariantenErlaubt(_lebenProdukt))
            {
                BT_SeitenAuswahlInfo.UebersichtVarianten.AktualisiereDokAnforderungen(_lebenProdukt, _daten, true);
            }

            BT_SeitenAuswahlInfo.ErgebnisseArbeitnehmer.AktualisiereDokAnforderungen(_lebenProdukt, _daten, true);
            BT_SeitenAuswahlInfo.Gehaltsabrechnung.AktualisiereDokAnforderungen(_lebenProdukt, _daten, true);
        }

        /// <summary>
        /// SetzeDruckausgabeAntragAusfertigungFuerEvrador, Beratungsbogen und Verbraucherinformation
        /// für VP-Versionen
        /// </summary>
        public void SetzeUmfangFuerVertragspartner(BT_Produkt _lebenProdukt)
        {
            // The arguments turn notice pages on, X88x notice pages off and BA874 off. Consumer
            // information is added after the application pages.
            SetzeDruckausgabeAntragAusfertigungFuerEvrador(_lebenProdukt, true, false, false);

            SetzeVerbraucherinformationenGesamt(_lebenProdukt);
        }


        public void SetzeVerbraucherinformationenGesamt(BT_Produkt _lebenProdukt)
        {
            // Unlike the application method, this one also skips the second main-insurance product
            // for value accounts, not only in BU-Kompass mode.
            var _mehrProdukt = IstBUkompass || IstWertkonto ? null : LebenProduktMitZweiterHV;

            // SetzeLebenVerbraucherinformationen ignores a null product, so no check is needed
            // here. Health and accident information is added only when TAA holds such a product.
            SetzeLebenVerbraucherinformationen(TAA, _lebenProdukt);

            if (_mehrProdukt != null)
            {
                SetzeLebenVerbraucherinformationen(TAA, _mehrProdukt);
            }

            var _krankProdukt = TAA.GetKrankenProdukt();

            if (_krankProdukt != null)
            {
                SetzeKrankenVerbraucherinformationen(_krankProdukt);
            }

            var _unfallProdukt = TAA.GetUnfallZusatzProdukt();

            if (_unfallProdukt != null)
            {
                SetzeUnfallVerbraucherinformationen(_unfallProdukt);
            }
        }

        /// <summary>
        /// bei Ausfertigung durch den Versicherer
        /// </summary>
        public void SetzeAusgabeVollstaendigGemaessVVGFuerAngebot()
        {
            // The BU-Kompass product replaces the life product in both the consultation form and
            // the consumer information. The full offer including the application is added first.
            BT_Produkt _produkt = IstBUkompass ? KompassProdukt : LebenProdukt;
            SetzeAusgabeAusfuehrlichesAngebotInklusiveAntrag(TAA);
            SetzeBeratungsbogen(TAA, _produkt);
            SetzeVerbraucherinformationenGesamt(_produkt);
        }

        /// <summary>
        /// Adds the VVG pages for one life product to _taa, and nothing for null. Most checks read
        /// the main insurance, while the effective-costs page and the general-information pages are
        /// checked on the whole product.
        /// </summary>
        public void SetzeLebenVerbraucherinformationen(BT_TAA _taa, BT_Produkt _lebenProdukt)
        {

            if (_lebenProdukt != null)
            {

                // This value is passed to the page checks below without a null test.
                BT_Elementarprodukt _hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

                #region BAV

                if (_lebenProdukt.IstBav())
                {
                    // Only BAV products get the consumer-information checklist, and it is added
                    // before the table of contents.
                    BT_SeitenAuswahlInfo.ChecklisteVerbraucherinformationen.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }

                #endregion BAV

                #region Allgemein

                #region VVG Inhaltsverzeichnis

                // The table of contents, product information sheet, general contract data and
                // contract terms are added for every non-null product.
                BT_SeitenAuswahlInfo.VvgInhaltsverzeichnis.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);

                #endregion VVG Inhaltsverzeichnis

                #region Produktinformationsblatt

                BT_SeitenAuswahlInfo.Produktinformationsblatt.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);

                #endregion Produktinformationsblatt

                #region AllgemeineVertragsdaten

                BT_SeitenAuswahlInfo.AllgemeineVertragsdaten.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);

                #endregion AllgemeineVertragsdaten

                #region Garantierte Todesfallleistungen

                if (IstGarantierteTodesfallleistungenSeiteErlaubt(_hauptVersicherung))
                {
                    BT_SeitenAuswahlInfo.GarantierteTodesfallleistungen.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }

                #endregion Garantierte Todesfallleistungen

                #region Garantiewerte

                if (IstGarantiewerteSeiteErlaubt(_hauptVersicherung))
                {
                    BT_SeitenAuswahlInfo.Garantiewerte.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }

                #endregion Garantiewerte

                #region Modellrechnung

                if (IstModellrechnungSeiteErlaubt(_hauptVersicherung))
                {
                    BT_SeitenAuswahlInfo.Modellrechnung.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }

                #endregion Modellrechnung

                #region Effektivkosten

                if (IstEffektivkostenSeiteErlaubt(_lebenProdukt))
                {
                    BT_SeitenAuswahlInfo.Effektivkosten.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }

                #endregion Effektivkosten

                #region Pflegeoption

                if (IstInfoZurPflegeoptionSeiteErlaubt(_hauptVersicherung))
                {
                    BT_SeitenAuswahlInfo.InformationZurPflegeoption(_lebenProdukt).AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }

                #endregion Pflegeoption

                #region ZusatzinformationZurInvestmentrente

                if (IstZusatzInformationInvestmentorientierteRenteSeiteErlaubt(_hauptVersicherung))
                {
                    BT_SeitenAuswahlInfo.ZusatzinformationInvestmentrente.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }

                #endregion ZusatzinformationZurInvestmentrente

                #region AllgemeineUndZusaetzlicheInformationen

                //Lebensversicherung
                if (IstAllgemeineUndZusaetzlicheInformationenSeiteErlaubt(_lebenProdukt))
                {
                    // The three general-information checks do not exclude one another, so a
                    // product may get several of these pages.
                    BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNLV(_lebenProdukt).AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }

                //Pensionsfonds
                if (IstAllgemeineUndZusaetzlicheInformationenNPKSeiteErlaubt(_lebenProdukt))
                {
                    BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNPK(_lebenProdukt).AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }

                //Lebensversicherung - Kapitalisierungstarife
                if (IstAllgemeineUndZusaetzlicheInformationenSeiteKapitalisierungstarifErlaubt(_lebenProdukt))
                {
                    BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenKapitalisierungstarifeNLV(_lebenProdukt).AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }

                #endregion AllgemeineUndZusaetzlicheInformationen

                #region Vertragsbedingungen

                BT_SeitenAuswahlInfo.Vertragsbedingungen.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);

                #endregion Vertragsbedingungen

                #region Trixi-Individuelle Vereinbarungen

                // Always requests printing. The drucken flag is forwarded unchanged to each page.
                TrixiIndividualVereinbarungenErzeugen(_taa, _lebenProdukt, drucken: true);

                #endregion Trixi-Individuelle Vereinbarungen

                #region GN193_002

                if (IstGN193_002Erlaubt(_lebenProdukt))
                {
                    BT_SeitenAuswahlInfo.GN193_002.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }

                #endregion GN193_002

                #endregion Allgemein
            }
        }

        /// <summary>
        /// Trixi-Individuelle Vereinbarungen
        /// </summary>
        public void TrixiIndividualVereinbarungenErzeugen(BT_TAA _taa, BT_Produkt _lebenProdukt, bool drucken)
        {
            #region X172

            // Each of the eight pages has its own X…Zusteuern check, and the checks run
            // independently. The calls follow the order written here, not the numeric order of the
            // page names.
            if (X172Zusteuern(_lebenProdukt))
            {
                BT_SeitenAuswahlInfo.X172.AktualisiereDokAnforderungen(_lebenProdukt, _taa, drucken);
            }

            #endregion X172

            #region X174

            if (X174Zusteuern(_lebenProdukt))
            {
                BT_SeitenAuswahlInfo.X174.AktualisiereDokAnforderungen(_lebenProdukt, _taa, drucken);
            }

            #endregion X174

            #region X171

            if (X171Zusteuern(_lebenProdukt))
            {
                BT_SeitenAuswahlInfo.X171.AktualisiereDokAnforderungen(_lebenProdukt, _taa, drucken);
            }
            #endregion X171

            #region X175

            if (X175Zusteuern(_lebenProdukt))
            {
                BT_SeitenAuswahlInfo.X175.AktualisiereDokAnforderungen(_lebenProdukt, _taa, drucken);
            }

            #endregion X175

            #region X176

            if (X176Zusteuern(_lebenProdukt))
            {
                BT_SeitenAuswahlInfo.X176.AktualisiereDokAnforderungen(_lebenProdukt, _taa, drucken);
            }
            #endregion X176

            #region X177

            if (X177Zusteuern(_lebenProdukt))
            {
                BT_SeitenAuswahlInfo.X177.AktualisiereDokAnforderungen(_lebenProdukt, _taa, drucken);
            }
            #endregion X177

            #region X178

            if (X178Zusteuern(_lebenProdukt))
            {
                BT_SeitenAuswahlInfo.X178.AktualisiereDokAnforderungen(_lebenProdukt, _taa, drucken);
            }

            #endregion X178

            #region X173

            if (X173Zusteuern(_lebenProdukt))
            {
                BT_SeitenAuswahlInfo.X173.AktualisiereDokAnforderungen(_lebenProdukt, _taa, drucken);
            }

            #endregion X173
        }
    }
}
