/*
 * Registers the pages that make up an offer printout for a life or BU-Kompass product by calling
 * AktualisiereDokAnforderungen on page descriptors from BT_SeitenAuswahlInfo, each guarded by its
 * own permission or product check. The methods build on one another: the detailed offer requests
 * the outsourcing proposal pages, then the short output, then progression values, explanations and
 * bAV pages. The application variants add the application printout and the consultation sheet, and
 * two further variants add customer information. Each method picks its product anew,
 * KompassProdukt when IstBUkompass is set and LebenProdukt otherwise. The order of the calls sets
 * the order in which the page requests are registered.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Layer: SYRIVO.Net.Basis.Baustein.Leben Basisklasse für Lebensversicherung, Kompass,...
    /// </summary>
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Setzt die Kurzausgaben in die Content Datei. CreateContextOutput muss danach aufgerufen werden
        /// </summary>
        public void SetzeKurzausgabeFuerAngebot(BT_TAA _taa)
        {
            // Produktbausteine holen
            BT_Produkt produkt = IstBUkompass ? KompassProdukt : LebenProdukt;

            // With no product, no page is requested and the method returns before touching any
            // document request.
            if (produkt == null)
                return;

            // A second main insured person's product is used only outside BU-Kompass and
            // Wertkonto; in those two cases null is passed to IstZweitesAngebotErlaubt further
            // down.
            BT_Produkt produktZweiterHV = IstBUkompass || IstWertkonto ? null : LebenProduktMitZweiterHV;

            // Dokumentenanforderungen aktualisieren
            if (produkt.IstPensionszusage())
                BT_SeitenAuswahlInfo.VersorgungsverpflichtungArbeitgeber.AktualisiereDokAnforderungen(produkt, _taa);

            if (IstAngebotsblattWiederanlageSeiteErlaubt(produkt))
                BT_SeitenAuswahlInfo.AngebotsblattWiederanlage.AktualisiereDokAnforderungen(produkt, _taa);

            // Inside this branch, a pension commitment being outsourced gets only the Taldaza
            // pages, while every other product gets the analysis and offer pages of the else
            // branch.
            if (produkt.IstAuslagerungPensionszusage())
            {
                if (produkt.IstTaldazaAuslagerungGewuenscht())
                {
                    BT_SeitenAuswahlInfo.AngebotTaldaza.AktualisiereDokAnforderungen(produkt, _taa);

                    // The Taldaza progression and explanation pages need both an insurance-type
                    // Taldaza solution and the user right; after that, each page still has its own
                    // check.
                    if (produkt.IstTaldazaVersicherungsfoermig() &&
                        IstRechtVorhanden(BT_Rechtezugriff.bAV_VerlaufswerteTaldazaErlaubt))
                    {
                        if (IstVerlaufswerteSeiteErlaubt(produkt))
                            BT_SeitenAuswahlInfo.Verlaufswerte(produkt, _taa).AktualisiereDokAnforderungen(produkt, _taa);

                        if (IstErlaeuterungenHinweiseSeiteErlaubt(produkt))
                            BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(produkt, _taa).AktualisiereDokAnforderungen(produkt, _taa);
                    }
                }
            }
            else
            {
                if (IstSonderblattFuerDUKlauselFuerSoldatenNBLErlaubt(produkt, AktuellerBenutzer))
                    BT_SeitenAuswahlInfo.SonderblattFuerDUKlauselFuerSoldatenNBL.AktualisiereDokAnforderungen(produkt, _taa);

                if (IstAbsicherungsvorschlagSeiteErlaubt(produkt))
                    BT_SeitenAuswahlInfo.Absicherungsvorschlag.AktualisiereDokAnforderungen(produkt, _taa);

                if (IstVersorgungsanalyseSeiteErlaubt())
                    BT_SeitenAuswahlInfo.Versorgungsanalyse.AktualisiereDokAnforderungen(produkt, _taa);

                // A Wertkonto gets three fixed pages in place of the offer page, with no per-page
                // check.
                if (IstWertkonto)
                {
                    BT_SeitenAuswahlInfo.Kurzbeschreibung.AktualisiereDokAnforderungen(produkt, _taa);
                    BT_SeitenAuswahlInfo.Berechnungsgrundlagen.AktualisiereDokAnforderungen(produkt, _taa);
                    BT_SeitenAuswahlInfo.ErgebnisVersorgungsberechtigter.AktualisiereDokAnforderungen(produkt, _taa);
                }
                else
                {
                    BT_SeitenAuswahlInfo.Angebot(produkt, _taa).AktualisiereDokAnforderungen(produkt, _taa);

                    // The cast yields null when _taa is not a BT_Antrag, and that null is what
                    // ErgebnisVoranfrageAnzeigen receives.
                    if (ErgebnisVoranfrageAnzeigen(_taa as BT_Antrag))
                        BT_SeitenAuswahlInfo.Vorabanfrage.AktualisiereDokAnforderungen(produkt, _taa);
                }
            }

            // These two checks run for both branches above, after their pages.
            if (IstSeiteBilanzielleAuswirkungenErlaubt(produkt))
                BT_SeitenAuswahlInfo.BilanzielleAuswirkungen.AktualisiereDokAnforderungen(produkt, _taa);

            if (SindBavAnalyseseitenErlaubt(produkt))
                BT_SeitenAuswahlInfo.ErgebnisseArbeitnehmer.AktualisiereDokAnforderungen(produkt, _taa);

            // produktZweiterHV may be null here, for BU-Kompass or Wertkonto.
            if (IstZweitesAngebotErlaubt(produktZweiterHV))
                BT_SeitenAuswahlInfo.Angebot(produktZweiterHV, _taa).AktualisiereDokAnforderungen(produktZweiterHV, _taa);

            // RALDATOR muss direkt nach der Pension eingefügt werden
            if (produkt.IstAuslagerungPensionszusage() && _taa.WeitereTAAs.Count > 0)
            {
                // Count > 0 ensures FirstOrDefault returns a real entry; only the first further
                // TAA is read, and its life product, not the main product, drives the Raldator
                // pages.
                BT_Produkt taaLebenProdukt = _taa.WeitereTAAs.FirstOrDefault().GetErstesLebenProdukt();
                BT_SeitenAuswahlInfo.AngebotRaldator.AktualisiereDokAnforderungen(taaLebenProdukt, _taa);

                if (IstVerlaufswerteSeiteErlaubt(taaLebenProdukt))
                    BT_SeitenAuswahlInfo.Verlaufswerte(taaLebenProdukt, _taa).AktualisiereDokAnforderungen(taaLebenProdukt, _taa);

                if (IstErlaeuterungenHinweiseSeiteErlaubt(taaLebenProdukt))
                    BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(taaLebenProdukt, _taa).AktualisiereDokAnforderungen(taaLebenProdukt, _taa);
            }
        }

        /// <summary>
        /// Kurzausgabe im OutlookLayout 
        /// </summary>
        public void SetzeAusgabeAusfuehrlichesAngebot(BT_TAA _taa)
        {
            // Produktbausteine holen
            BT_Produkt produkt = IstBUkompass ? KompassProdukt : LebenProdukt;

            // Unlike the short output, a Wertkonto does not clear the second product here; only
            // BU-Kompass does.
            BT_Produkt produktZweiterHV = IstBUkompass ? null : LebenProduktMitZweiterHV;

            if (IstPallasSonderseitenErlaubt(produkt))
                SetzeWeltalorSonderseiten();

            // Auslagerung hat andere Ausgabe als Kurzausgabe --> Vorschlagsseiten werden vor der Kurzausgabe angestoßen
            if (produkt.IstAuslagerungPensionszusage())
            {
                // These proposal pages are requested before the call to
                // SetzeKurzausgabeFuerAngebot below, so they come ahead of the short output pages.
                BT_SeitenAuswahlInfo.VorschlagAuslagerung.AktualisiereDokAnforderungen(produkt, _taa);

                if (produkt.IstTaldazaAuslagerungGewuenscht())
                    BT_SeitenAuswahlInfo.HinweisVorschlagTaldaza.AktualisiereDokAnforderungen(produkt, _taa);

                if (_taa.WeitereTAAs.Count > 0)
                    BT_SeitenAuswahlInfo.HinweisVorschlagRaldator.AktualisiereDokAnforderungen(produkt, _taa);

                BT_SeitenAuswahlInfo.AuslagerungKurzinfo.AktualisiereDokAnforderungen(produkt, _taa);

                BT_SeitenAuswahlInfo.AuslagerungMerkblaetterVerzeichnis.AktualisiereDokAnforderungen(produkt, _taa);
            }

            // For outsourcing, the short output already requests its own Taldaza and Raldator
            // progression and explanation pages, which is why the next block skips that case.
            SetzeKurzausgabeFuerAngebot(_taa);

            // Verlaufswerte der Angebotversion
            if(! produkt.IstAuslagerungPensionszusage())
            {
                // For all other products, the progression values and explanations for the main
                // product and then the second product follow the offer pages.
                if (IstVerlaufswerteSeiteErlaubt(produkt))
                    BT_SeitenAuswahlInfo.Verlaufswerte(produkt, _taa).AktualisiereDokAnforderungen(produkt, _taa);

                if (IstZweiteVerlaufswerteSeiteErlaubt(produktZweiterHV))
                    BT_SeitenAuswahlInfo.Verlaufswerte(produktZweiterHV, _taa).AktualisiereDokAnforderungen(produktZweiterHV, _taa);

                // Erläuterungen und Hinweise
                if (IstErlaeuterungenHinweiseSeiteErlaubt(produkt))
                    BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(produkt, _taa).AktualisiereDokAnforderungen(produkt, _taa);

                if (IstZweiteErlaeuterungenHinweiseSeiteErlaubt(produktZweiterHV))
                    BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(produktZweiterHV, _taa).AktualisiereDokAnforderungen(produktZweiterHV, _taa);
            }

            // 12.10.2010: ImFo-0015 Kranken- und Unfallhinweise (nur relevant bei Ausfertigung / ausführliches Angebot)
            if (IstHinweiseZurKrankenUndOderUnfallversicherungErlaubt(produkt, _taa.GetKrankenProdukt(), _taa.GetUnfallZusatzProdukt()))
                BT_SeitenAuswahlInfo.HinweiseZurKrankenUndOderUnfallVersicherung(_taa).AktualisiereDokAnforderungen(produkt, _taa);

            // The short output may already have requested BilanzielleAuswirkungen and
            // ErgebnisseArbeitnehmer under the same checks; here they are requested again inside
            // the bAV block.
            if (produkt.IstBav())
            {
                if (IstSeiteBilanzielleAuswirkungenErlaubt(produkt))
                {
                    BT_SeitenAuswahlInfo.BilanzielleAuswirkungen.AktualisiereDokAnforderungen(produkt, _taa, false);
                    BT_SeitenAuswahlInfo.BilanzielleAuswirkungen.AktualisiereDokAnforderungen(produkt, _taa);
                }

                if (IstBavAnalyseseiteVariantenErlaubt(produkt))
                    BT_SeitenAuswahlInfo.UebersichtVarianten.AktualisiereDokAnforderungen(produkt, _taa);
                
                if (SindBavAnalyseseitenErlaubt(produkt))
                {
                    BT_SeitenAuswahlInfo.ErgebnisseArbeitnehmer.AktualisiereDokAnforderungen(produkt, _taa, false);
                    BT_SeitenAuswahlInfo.ErgebnisseArbeitnehmer.AktualisiereDokAnforderungen(produkt, _taa);
                    BT_SeitenAuswahlInfo.Gehaltsabrechnung.AktualisiereDokAnforderungen(produkt, _taa);
                }
            }

            // This page is requested last and is not tied to the bAV check.
            if (AufwandsUndLeistungsrechnungSeiteErlaubt(produkt))
                BT_SeitenAuswahlInfo.AufwandsLeistungsrechnung.AktualisiereDokAnforderungen(produkt, _taa);
        }

        /// <summary>
        /// Kurzausgabe im OutlookLayout mit Antrag
        /// </summary>
        public void SetzeAusgabeAusfuehrlichesAngebotInklusiveAntrag(BT_TAA _taa)
        {
            // Produktbausteine holen
            BT_Produkt produkt = IstBUkompass ? KompassProdukt : LebenProdukt;

            // The full offer is built first, then the application printout for the main product
            // only, with the fixed flags true, false and true.
            SetzeAusgabeAusfuehrlichesAngebot(_taa);

            // The second product is not passed here, unlike the three-flag overload below.
            SetzeDruckausgabeAntragAusfertigungFuerEvrador(produkt, true, false, true);

            // ab 5.10.2016 in Planung auch den Beratungsbogen bei den Lebens-Angeboten inkludieren (MOD-3839)
            SetzeBeratungsbogen(_taa, produkt);
        }

        /// <summary>
        /// Adds all customer information for the VVG printout and the combined consumer information
        /// on top of the offer and application, both for the same main product.
        /// </summary>
        public void SetzeAusgabeAusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen(BT_TAA _taa)
        {
            SetzeAusgabeAusfuehrlichesAngebotInklusiveAntrag(_taa);

            // Produktbausteine holen
            BT_Produkt produkt = IstBUkompass ? KompassProdukt : LebenProdukt;

            // Kundeninformationen
            SetzeAlleKundeninformationenFuerVVGDruckausgabe(produkt);

            SetzeVerbraucherinformationenGesamt(produkt);
        }

        /// <summary>
        /// Customer information is set for LebenProdukt directly, without the BU-Kompass choice the
        /// other methods make.
        /// </summary>
        public void SetzeAusgabeAusfuehrlichesAngebotInklusiveAntragUndKundeninfos(BT_TAA _taa)
        {
            SetzeAusgabeAusfuehrlichesAngebotInklusiveAntrag(_taa);

            // Kundeninformationen (bereits hier, da Video im Layer 4 dynamisch aufgebaut wird)
            SetzeAlleKundeninformationenZumProdukt(LebenProdukt);
        }

        /// <summary>
        /// Runs the product-specific printout for the main product and, when one exists, again for
        /// the second product, using the same three flags.
        /// </summary>
        public void SetzeDruckausgabeAntragAusfertigungFuerEvrador(
            bool _hinweisseitenDrucken,
            bool _hinweisseitenX88xZusteuern,
            bool _ba874Drucken)
        {
            BT_Produkt produkt = IstBUkompass ? KompassProdukt : LebenProdukt;
            // In BU-Kompass the second product is null, so only the main product is printed.
            BT_Produkt produktZweiterHV = IstBUkompass ? null : LebenProduktMitZweiterHV;

            SetzeDruckausgabeAntragAusfertigungFuerEvrador(produkt, _hinweisseitenDrucken, _hinweisseitenX88xZusteuern, _ba874Drucken);
            if(produktZweiterHV != null)
                SetzeDruckausgabeAntragAusfertigungFuerEvrador(produktZweiterHV, _hinweisseitenDrucken, _hinweisseitenX88xZusteuern, _ba874Drucken);
        }
    }
}
