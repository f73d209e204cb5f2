/*
 * Builds screen output rows for life-insurance offer views as lists of BT_AusgabeObjekt: a
 * work-capacity view that sets the own product (LebenProdukt) beside a second product
 * (LebenProduktMitZweiterHV), a view of an existing offer, and a risk-class finder view. Each
 * public method creates a new list, appends rows in a fixed order through
 * BT_BildschirmausgabeFabrik and the inherited Baustein helpers, and returns it, so the append
 * order is the display order. The comparison view decides once whether to show two product columns
 * or one, then chooses a three-column or one-column factory method for each row. GetNettoRente
 * supplies its after-tax rent values from the customer's analysis data.
 */
namespace SYRIVO.Net.BL.LebenOF
{
    #region using

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.AntragLebenOF;
    using SYRIVO.Net.BL.AntragOF;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.LebenBasis;
    using Unfall;
    using SYRIVO.Net.BL.Versorgungsanalyse;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    using SYRIVO.Net.BL.Benutzerverwaltung;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

    #endregion

    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region bestehendeAuszahlungOF

        /// <summary>
        /// Erstellung der Ausgabe des Kompass Arbeitskraft
        /// </summary>
        /// <returns>Kompass Arbeitskraft als Ausgabeobjekt</returns>
        public IEnumerable<BT_AusgabeObjekt> ErzeugeKompassArbeitskraftAusgabe()
        {
            // Meine Produkt bzw. Consumer Produkt
            BT_Produkt MeinProdukt = this.LebenProdukt;
            // The second product is only used as the right-hand column. Every row built below
            // reads it beside the own product, even when no comparison is shown.
            BT_Produkt ConsumerProdukt = this.LebenProduktMitZweiterHV;
            // The main insurance of each product supplies the payment mode, sums, bonus flags and
            // the value of cover used further down.
            BT_Elementarprodukt MeineHV = MeinProdukt.GetHauptVersicherung();
            BT_Elementarprodukt ConsumerHV = ConsumerProdukt.GetHauptVersicherung();
            // The BUZ rent components for the insured person can be null. Each later use checks
            // for null before reading them.
            BT_Elementarprodukt MeineHV_BUZ = MeinProdukt.GetBuzRenteROderRaOderRd(this.VersichertePerson);
            BT_Elementarprodukt ConsumerHV_BUZ = ConsumerProdukt.GetBuzRenteROderRaOderRd(this.VersichertePerson);

            // This flag sets both the layout and the data source. When it is true, a sum and
            // death-benefit block is added first, the rent is read from the BUZ components, and no
            // comparison is shown.
            bool bBUMitRisiko = MeinProdukt.IstBUMitRisikoLV();

            // The comparison flag survives only if the product names differ and the tariff has no
            // integrated BU risk. For example, if both names are equal, the view has one column
            // even when the tariffs differ in other fields.
            bool bVergleich = true;
            if (MeinProdukt.Bezeichnung == ConsumerProdukt.Bezeichnung)
            {
                // Wenn angebotene Produkte gleich sind, Vergleich weglassen
                bVergleich = false;
            }

            if (bBUMitRisiko)
            {
                // wenn Unfallrisiko im Tarif integriert ist, kein Vergleich ausgeben
                bVergleich = false;
            }

            // Zahlweise
            BT_ST_Zahlungsweise? Zahlweise = (MeineHV).GewuenschteZahlungsweise;
            // A missing payment mode is shown as "<fehlt>". This text ends up in the premium label
            // built further down, so the label then reads "Beitrag <fehlt>".
            string sZahlweise = (Zahlweise == null ? "<fehlt>" : BT_EnumToString.Zahlweise(Zahlweise));

            // Ausgabeobjekten füllen
            List<BT_AusgabeObjekt> AOList = new List<BT_AusgabeObjekt>();
            // The expander heading has to be the first row because the rows after it belong to it
            // on screen.
            AOList.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Unser Vorschlag"));

            // These blocks are built from the own product only, so they never show a second
            // column.
            BausteinBerufsgruppe(AOList, MeinProdukt);
            BausteinDatenBeginn(AOList, MeinProdukt);

            // The tariff labels are computed once. They are reused for the tariff table rows and
            // again for the headings of the tariff-features section.
            string Bez1 = GetTarifBezeichnungFuerBildschirmausgabeMitStufe(MeinProdukt, null);
            string Bez2 = GetTarifBezeichnungFuerBildschirmausgabeMitStufe(ConsumerProdukt, null);

            // Teil 3
            if (bBUMitRisiko)
            {
                // Tariftabelle
                if (bVergleich) AOList.Add(BT_BildschirmausgabeFabrik.TextTabelle3("", Bez1, Bez2, true));
                else AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif", Bez1, false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Zentriert, 2, 1, true));

                // Versicherungssumme
                decimal versSumme = MeineHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                // Both sums are formatted with 0 decimal places.
                decimal versSumme2 = ConsumerHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                if (bVergleich) AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3Fett("Versicherungssumme", BT_AllgemeineFunktionen.KonvertToString(versSumme, 0), BT_AllgemeineFunktionen.KonvertToString(versSumme2, 0), true));
                else AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Versicherungssumme", BT_AllgemeineFunktionen.KonvertToString(versSumme, 0), true, true));

                // The blank line separates the sum row from the death-benefit block.
                AOList.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                // bei Tod
                AOList.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));

                // garantiert
                if (bVergleich) AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3Fett("garantiert", GarantierteTodesfallleistungAusVsol(MeineHV), GarantierteTodesfallleistungAusVsol(ConsumerHV), true));
                else AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("garantiert", GarantierteTodesfallleistungAusVsol(MeineHV), true, true));

                // This heading has no amount: only the guaranteed death benefit is given as a
                // value.
                AOList.Add(BT_BildschirmausgabeFabrik.Ueberschrift("+ Überschuss"));

                // The blank line closes the block that is only added when the tariff has
                // integrated BU risk.
                AOList.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }

            //BUZ Ueberschrift
            BausteinBuUeberschrift(AOList);

            // Beitragsfreiheit bis Alter x
            string sUeberschrift = GetBeitragsfreiheitBisAlterX(MeinProdukt, this.VersichertePerson, false, false);
            // The premium-exemption heading is added in both cases. It comes from the own product
            // and the insured person, with both flags set to false.
            AOList.Add(BT_BildschirmausgabeFabrik.Ueberschrift(sUeberschrift));

            // The end age is appended to a string below. A null value adds nothing, so the heading
            // would end in "bis Alter ".
            int? iAlter = BT_ZVS_BuzR.GetBuzEndalterRente(MeinProdukt, this.VersichertePerson, AlleBuzAuspraegungen);

            // The rent heading is built in steps. With a BUZ Ra the result is, for example,
            // "garantierte monatliche Rente versichert bis Alter 67"; without it the word
            // "versichert " is left out.
            var sLeistungsendalter = "garantierte monatliche Rente ";
            string sHinweis = null;
            if (MeinProdukt.HatBuzRa(this.VersichertePerson))
            {
                sLeistungsendalter += "versichert ";
                // The benefit end age is only read for the BUZ Ra case. It becomes a separate note
                // line only when it has a value.
                int? bulsStufe = BT_BULeistungsstufeRenteInfo.GetBuzEndalterLeistungsstufe(MeinProdukt, this.VersichertePerson, AlleBuzAuspraegungen);
                if (bulsStufe.HasValue)
                {
                    sHinweis = "bis zum Leistungsendalter " + bulsStufe;
                }
            }

            sLeistungsendalter += "bis Alter ";
            sLeistungsendalter += iAlter;

            // The note line comes directly under the rent heading, so these two appends must stay
            // in this order.
            AOList.Add(BT_BildschirmausgabeFabrik.Ueberschrift(sLeistungsendalter));
            if (sHinweis != null)
                AOList.Add(BT_BildschirmausgabeFabrik.Ueberschrift(sHinweis));

            // Without integrated BU risk, the tariff table was not added in the first block. It is
            // placed here instead, after the end-age headings.
            if (!bBUMitRisiko)
            {
                //
                // Wenn kein BBU im Produkt, ist für die Ausgabe "Tariftabelle" hier noch nicht erfolgt.
                //
                if (bVergleich) AOList.Add(BT_BildschirmausgabeFabrik.TextTabelle3("", Bez1, Bez2, false));
                else
                {
                    // In the one-column case a blank line is added before the tariff row. The
                    // comparison table goes in without one.
                    AOList.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif", Bez1, false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Zentriert, 2, 1, true));
                }
            }

            // Rentensatz
            string RenteMtlNachVsolBuzM = string.Empty;
            // Both rent texts start empty. If a BUZ component is missing in the BU-risk case, its
            // column is shown blank instead of failing.
            string RenteMtlNachVsolBuzM2 = string.Empty;

            // The rent source depends on the BU-risk flag. With integrated risk, the guaranteed
            // rent is read from the BUZ component for monthly payment and formatted with 2
            // decimals. Otherwise GarantierteRenteMtl builds the text for the whole product, with
            // 0 as its second argument.
            if (bBUMitRisiko)
            {
                if (MeineHV_BUZ != null)
                    RenteMtlNachVsolBuzM = BT_AllgemeineFunktionen.KonvertToString(MeineHV_BUZ.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8), 2);

                if (ConsumerHV_BUZ != null)
                    RenteMtlNachVsolBuzM2 = BT_AllgemeineFunktionen.KonvertToString(ConsumerHV_BUZ.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8), 2);
            }
            else
            {
                RenteMtlNachVsolBuzM = GarantierteRenteMtl(MeinProdukt, 0);
                RenteMtlNachVsolBuzM2 = GarantierteRenteMtl(ConsumerProdukt, 0);
            }

            // Both rent texts may be reused later in the Pflegebedürftigkeit rows, so they have to
            // be set before that block runs.
            if (bVergleich) AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("mtl. Rente vor Steuer", RenteMtlNachVsolBuzM, RenteMtlNachVsolBuzM2, true));
            else AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mtl. Rente vor Steuer", RenteMtlNachVsolBuzM, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Zentriert, 2, 1, true));

            // Radari Boni
            string BonusAusDurschuestenRadariBoni = string.Empty;
            // These bonus texts are reused further down. The BUZ bonus step can overwrite them,
            // and the Pflegebedürftigkeit rows then show whichever values were assigned last.
            string BonusAusDurschuestenRadariBoni2 = string.Empty;
            // The bonus row is added if either main insurance has a bonus rent. The side without
            // one stays an empty cell.
            if (MeineHV.HatBonusRente() || ConsumerHV.HatBonusRente())
            {
                if (MeineHV.HatBonusRente()) BonusAusDurschuestenRadariBoni = BT_AllgemeineFunktionen.KonvertToString(Bonusrente(MeineHV), 2);
                if (ConsumerHV.HatBonusRente()) BonusAusDurschuestenRadariBoni2 = BT_AllgemeineFunktionen.KonvertToString(Bonusrente(ConsumerHV), 2);

                // Ausgabe Boni (außerhalb der Garantie aus Vsum)
                if (bVergleich)
                    AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("+ Bonusrente", BonusAusDurschuestenRadariBoni, BonusAusDurschuestenRadariBoni2, true));
                else
                    AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bonusrente", BonusAusDurschuestenRadariBoni, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Zentriert, 2, 1, true));
            }

            // Radari Boni (Nur wenn BBU mit Risiko)
            if (bBUMitRisiko)
            {
                // Ausgabe Boni
                if ((MeineHV_BUZ != null && MeineHV_BUZ.HatBonusRente()) ||
                     ConsumerHV_BUZ != null && ConsumerHV_BUZ.HatBonusRente())
                {
                    // Here the bonus texts are replaced by the BUZ bonus values. A side whose BUZ
                    // is missing or has no bonus gets an empty string, even if its main-insurance
                    // bonus was set above.
                    BonusAusDurschuestenRadariBoni = (MeineHV_BUZ != null && MeineHV_BUZ.HatBonusRente()) ? BT_AllgemeineFunktionen.KonvertToString(Bonusrente(MeineHV_BUZ), 2) : string.Empty;
                    BonusAusDurschuestenRadariBoni2 = (ConsumerHV_BUZ != null && ConsumerHV_BUZ.HatBonusRente()) ? BT_AllgemeineFunktionen.KonvertToString(Bonusrente(ConsumerHV_BUZ), 2) : string.Empty;

                    if (bVergleich)
                        AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("+ Bonusrente", BonusAusDurschuestenRadariBoni, BonusAusDurschuestenRadariBoni2, true));
                    else
                        AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bonusrente", BonusAusDurschuestenRadariBoni, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Zentriert, 2, 1, true));
                }
            }

            // Nettorente
            decimal? mtlNettoRente1 = this.GetNettoRente(MeinProdukt);
            // The after-tax rent is nullable. It depends on whether the customer's analysis data
            // has an entry for the product (see GetNettoRente).
            decimal? mtlNettoRente2 = this.GetNettoRente(ConsumerProdukt);

            if (bVergleich) AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3Fett("mtl. Rente nach Steuer", mtlNettoRente1, mtlNettoRente2, true));
            else AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("mtl. Rente nach Steuer", mtlNettoRente1, true));

            // Sbu/P Ergänzung
            if (MeineHV.IstSbuP())
            {
                // Only one of the two Pflegebedürftigkeit branches runs. If both main insurances
                // are SbuP, only the own product's branch is used. The block is always
                // three-column, even when no comparison is shown.
                AOList.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                // The side that is not SbuP gets a zero amount formatted with 2 decimals, shown in
                // the right column here.
                string zusaetzlicheMtlRenteVorSteuerBeiPflegebeduerftigkeit2 = BT_AllgemeineFunktionen.KonvertToString(decimal.Zero, 2);
                AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("zusätzliche mtl. Rente vor Steuer bei Pflegebedürftigkeit", RenteMtlNachVsolBuzM, zusaetzlicheMtlRenteVorSteuerBeiPflegebeduerftigkeit2, true));
                // A bonus row follows only if either bonus text from the earlier steps is
                // non-empty.
                if (!String.IsNullOrEmpty(BonusAusDurschuestenRadariBoni) ||
                    !String.IsNullOrEmpty(BonusAusDurschuestenRadariBoni2))
                {
                    AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("+ Bonusrente", BonusAusDurschuestenRadariBoni, BonusAusDurschuestenRadariBoni2, true));
                }

                AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("zusätzliche mtl. Rente nach Steuer bei Pflegebedürftigkeit", RenteMtlNachVsolBuzM, zusaetzlicheMtlRenteVorSteuerBeiPflegebeduerftigkeit2, true));
                if (!String.IsNullOrEmpty(BonusAusDurschuestenRadariBoni) ||
                    !String.IsNullOrEmpty(BonusAusDurschuestenRadariBoni2))
                {
                    AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("+ Bonusrente", BonusAusDurschuestenRadariBoni, BonusAusDurschuestenRadariBoni2, true));
                }
            }
            else if (ConsumerHV.IstSbuP())
            {
                AOList.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                // This mirrors the branch above with the columns swapped: zero on the left, and
                // the second product's rent text on the right.
                string zusaetzlicheMtlRenteVorSteuerBeiPflegebeduerftigkeit = BT_AllgemeineFunktionen.KonvertToString(decimal.Zero, 2);
                AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("zusätzliche mtl. Rente vor Steuer bei Pflegebedürftigkeit", zusaetzlicheMtlRenteVorSteuerBeiPflegebeduerftigkeit, RenteMtlNachVsolBuzM2, true));
                if (!String.IsNullOrEmpty(BonusAusDurschuestenRadariBoni) ||
                    !String.IsNullOrEmpty(BonusAusDurschuestenRadariBoni2))
                {
                    AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("+ Bonusrente", BonusAusDurschuestenRadariBoni, BonusAusDurschuestenRadariBoni2, true));
                }

                AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("zusätzliche mtl. Rente nach Steuer bei Pflegebedürftigkeit", zusaetzlicheMtlRenteVorSteuerBeiPflegebeduerftigkeit, RenteMtlNachVsolBuzM2, true));
                if (!String.IsNullOrEmpty(BonusAusDurschuestenRadariBoni) ||
                    !String.IsNullOrEmpty(BonusAusDurschuestenRadariBoni2))
                {
                    AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("+ Bonusrente", BonusAusDurschuestenRadariBoni, BonusAusDurschuestenRadariBoni2, true));
                }
            }
            // The fund-balance row is only added for an IBU own product. The balances of both
            // products are still read, and shown with 0 decimals.
            if (MeinProdukt.IstIbu())
            {
                // The label puts the assumed growth rate of the own main insurance into the text
                // and appends a superscript 1 footnote marker. The same number 1 is later passed
                // to BausteinAngenommeneWertsteigerung.
                string ZuFinanzierendesKapitalAbzgl = "Fondsguthaben bei "
                                                      + BT_WertsteigerungInfo.Wertsteigerung(MeineHV) + " % "
                                                      + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";
                decimal FondsguthabenBeiVertragsAblauf = this.FondsguthabenBeiVertragsablauf(MeinProdukt);
                decimal FondsguthabenBeiVertragsAblauf2 = this.FondsguthabenBeiVertragsablauf(ConsumerProdukt);

                if (bVergleich) AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3Fett(ZuFinanzierendesKapitalAbzgl, FondsguthabenBeiVertragsAblauf, FondsguthabenBeiVertragsAblauf2, 0, true));
                else AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(ZuFinanzierendesKapitalAbzgl, FondsguthabenBeiVertragsAblauf, 0, true));
            }
            // The blank line separates the benefit rows from the premium rows.
            AOList.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Rentenversicherungsbeitrag
            string Rentenversicherungsbeitrag = this.BeitragBruttoGemaessZahlweise(MeinProdukt, 0);
            // Both gross premiums are formatted strings. They are compared as text with the net
            // premiums below.
            string Rentenversicherungsbeitrag2 = this.BeitragBruttoGemaessZahlweise(ConsumerProdukt, 0);
            // The label combines the word "Beitrag" with the payment mode text, for example
            // "Beitrag monatlich".
            string BeitragGemaessZahlweise = string.Format("{0} {1}", "Beitrag", sZahlweise);

            if (bVergleich)
                AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3Fett(BeitragGemaessZahlweise, Rentenversicherungsbeitrag, Rentenversicherungsbeitrag2, true));
            else
                AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(BeitragGemaessZahlweise, Rentenversicherungsbeitrag, true, true));

            // AflV-Zulagen
            if (MeinProdukt.HatBeitragsabzug() || ConsumerProdukt.HatBeitragsabzug())
            {
                // The net premium row is only considered if either product has a premium
                // deduction. It is shown only if its text differs from the gross text. In
                // comparison mode, one differing side is enough to show both columns.
                string zuZahlenderBeitrag = this.BeitragNettoGemaessZahlweise(MeinProdukt, null, 0);
                string zuZahlenderBeitrag2 = this.BeitragNettoGemaessZahlweise(ConsumerProdukt, null, 0);
                if (bVergleich)
                {
                    if (Rentenversicherungsbeitrag != zuZahlenderBeitrag || Rentenversicherungsbeitrag2 != zuZahlenderBeitrag2)
                        AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("zu zahlender Beitrag", zuZahlenderBeitrag, zuZahlenderBeitrag2, true));
                }
                else
                {
                    if (Rentenversicherungsbeitrag != zuZahlenderBeitrag)
                        AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("zu zahlender Beitrag", zuZahlenderBeitrag, true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Zentriert, 2, 1, true));
                }
            }

            //don't print these wert der absicherung values when krankengeld tarif otherwise it will give value as "0.00"
            if (!MeinProdukt.IstSgu() && !ConsumerProdukt.IstSgu())
            {
                // The value of cover is read from the BUZ components when BU risk is integrated,
                // and from the main insurances otherwise. This matches where the rent was read
                // from.
                decimal content = 0;
                decimal content2 = 0;

                if (bBUMitRisiko)
                {
                    content = this.WertDerAbsicherungFuerEp(MeineHV_BUZ);
                    content2 = this.WertDerAbsicherungFuerEp(ConsumerHV_BUZ);
                }
                else
                {
                    content = this.WertDerAbsicherungFuerEp(MeineHV);
                    content2 = this.WertDerAbsicherungFuerEp(ConsumerHV);
                }
                if (bVergleich)
                {
                    // Only a main insurance of type BT_ArbeitskraftAbsicherung with a waiting
                    // period (Karenzzeit) hides the row. Any other main insurance counts as having
                    // none. In comparison mode, the row is shown only if neither side has a
                    // waiting period.
                    bool tareNr1 = true;
                    BT_ArbeitskraftAbsicherung arbeit1 = MeineHV as BT_ArbeitskraftAbsicherung;
                    if (arbeit1 != null)
                    {
                        if (arbeit1.HatKarenzzeit())
                        {
                            tareNr1 = false;
                        }
                    }
                    bool tareNr2 = true;
                    BT_ArbeitskraftAbsicherung arbeit2 = ConsumerHV as BT_ArbeitskraftAbsicherung;
                    if (arbeit2 != null)
                    {
                        if (arbeit2.HatKarenzzeit())
                        {
                            tareNr2 = false;
                        }
                    }
                    if (tareNr1 && tareNr2)
                        AOList.Add(BT_BildschirmausgabeFabrik.Tabelle3("Wert Ihrer Absicherung bei Beginn", content, content2, 0, true));
                }
                else
                {
                    // The one-column case checks only the own main insurance. The second product's
                    // waiting period plays no part here.
                    bool tareNr1 = true;
                    BT_ArbeitskraftAbsicherung arbeit1 = MeineHV as BT_ArbeitskraftAbsicherung;
                    if (arbeit1 != null)
                    {
                        if (arbeit1.HatKarenzzeit())
                        {
                            tareNr1 = false;
                        }
                    }
                    if (tareNr1)
                        AOList.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Wert Ihrer Absicherung bei Beginn", content, 0));
                }
            }

            // The blank line and bold heading open the tariff-features section. It comes after all
            // amount rows.
            AOList.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Wichtige Tarifleistungen
            AOList.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Wichtige Tarifleistungen"));

            if (bVergleich)
            {
                // The heading shows either both tariff labels side by side, or only the own label
                // as a plain heading.
                AOList.Add(BT_BildschirmausgabeFabrik.TextTabelle2spaltig(Bez1, Bez2));
            }
            else
            {
                AOList.Add(BT_BildschirmausgabeFabrik.Ueberschrift(Bez1));
            }

            // Tariftarifleistungen: BBU
            List<string> eigenschaften = TarifleistungenBU(MeinProdukt);
            // Both feature lists are built and counted even in one-column mode. The loop below
            // runs up to the longer list.
            List<string> eigenschaften2 = TarifleistungenBU(ConsumerProdukt);

            int Menge1 = eigenschaften.Count;
            int Menge2 = eigenschaften2.Count;
            // The shorter list is padded with empty cells. For example, with 3 own features and 2
            // others, row 3 shows "3. …" on the left and an empty cell on the right.
            int Zaehler = Math.Max(Menge1, Menge2);

            string Ausgabe1 = string.Empty;
            string Ausgabe2 = string.Empty;
            string nr = string.Empty;
            for (int x = 0; x < Zaehler; x++)
            {
                // Numbering starts at 1 and uses the same number on both sides, so row x pairs the
                // x-th feature of each product.
                nr = (x + 1) + ". ";
                if (Menge1 > x)
                    Ausgabe1 = nr + eigenschaften.ElementAtOrDefault(x);
                else
                    Ausgabe1 = string.Empty;
                if (Menge2 > x)
                    Ausgabe2 = nr + eigenschaften2.ElementAtOrDefault(x);
                else
                    Ausgabe2 = string.Empty;

                if (!(string.IsNullOrWhiteSpace(Ausgabe1) && string.IsNullOrWhiteSpace(Ausgabe2)))
                {
                    // In comparison mode, one column is printed in bold when the two texts differ.
                    // If one side is empty, the other side is bold. If both are filled, the
                    // culture-dependent string.Compare decides: a negative result makes the left
                    // side bold, a positive one the right side, and equal texts stay normal.
                    if (bVergleich)
                    {
                        // Wurde bei BBUZ etwas angezeigt: hervorheben
                        if (string.IsNullOrEmpty(Ausgabe1))
                        {
                            AOList.Add(BT_BildschirmausgabeFabrik.TextTabelle2spaltigNormalFett(Ausgabe1, Ausgabe2));
                        }
                        else if (string.IsNullOrEmpty(Ausgabe2))
                        {
                            AOList.Add(BT_BildschirmausgabeFabrik.TextTabelle2spaltigFettNormal(Ausgabe1, Ausgabe2));
                        }
                        else
                        {
                            int vergleich = string.Compare(Ausgabe1, Ausgabe2);
                            if (vergleich != 0)
                            {
                                if (vergleich < 0)
                                {
                                    AOList.Add(BT_BildschirmausgabeFabrik.TextTabelle2spaltigFettNormal(Ausgabe1, Ausgabe2));
                                }
                                else
                                {
                                    AOList.Add(BT_BildschirmausgabeFabrik.TextTabelle2spaltigNormalFett(Ausgabe1, Ausgabe2));
                                }
                            }
                            else
                            {
                                AOList.Add(BT_BildschirmausgabeFabrik.TextTabelle2spaltig(Ausgabe1, Ausgabe2));
                            }
                        }
                    }
                    else
                    {
                        // In one-column mode only the own product's features are listed, as
                        // heading lines. Rows that exist only on the second product's side are
                        // skipped.
                        if (!string.IsNullOrEmpty(Ausgabe1))
                        {
                            AOList.Add(BT_BildschirmausgabeFabrik.Ueberschrift(Ausgabe1));
                        }
                    }
                }
            }

            //Ausgabe Wertsteigerung. bei beiden Tarifen immer die gleiche
            BausteinAngenommeneWertsteigerung(AOList, MeineHV, 1);

            // This runs after every row has been added, including those from the Baustein helpers.
            // It sets Umbruch on the first word group of each BT_Zeile. Items that are not
            // BT_Zeile, or that have no word groups, are left unchanged.
            foreach (var z in AOList)
            {
                var zeile = z as BT_Zeile;
                if (zeile != null)
                {
                    var wg = zeile.WortgruppenListe.FirstOrDefault();
                    if (wg != null)
                        wg.Umbruch = true;
                }
            }
            return AOList;
        }

        /// <summary>
        /// The returned value is the customer's after-tax BU provision after signing that is linked
        /// to this product. If the customer already has a BU provision sum, the existing amount is
        /// subtracted from it. It returns null when the analysis has no entry for the product ID.
        /// </summary>
        protected decimal? GetNettoRente(BT_Produkt _produkt)
        {
            decimal? result = null;

            // Versorgungssumme der Kunde
            BT_AnalysePartnerDaten kundePartnerdaten = this.AnalysePartnerDatenKunde;
            // This is the customer's current BU provision sum. It may be null when no such sum
            // exists.
            BT_VersorgungsSumme summeKunde = kundePartnerdaten.GetVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit);

            // Versorgungssumme nach Abschluss des Kunde
            var summenKundeNachAbschluss = kundePartnerdaten.VersorgungNachAbschluss;

            // The after-signing entry is matched by comparing its product IDs with a one-element
            // list holding only this product's ID. The first match is used.
            var summeKundenMeinVertrag = summenKundeNachAbschluss.FirstOrDefault(x => BT_AllgemeineFunktionen.HatGleicheWerte(x.ProduktID, new BT_List<string> { _produkt.ID }));

            if (summeKunde == null && summeKundenMeinVertrag != null)
            {
                // Without inflation the analysis (057) nets a sum for today only, as 111 GetNettoVersorgungsSumme reads it.
                result = summeKundenMeinVertrag.NettoWert ?? summeKundenMeinVertrag.GewichteterNettoWertHeute;
            }
            else if (summeKunde != null && summeKundenMeinVertrag != null)
            {
                // Each side uses NettoWert and falls back to GewichteterNettoWertHeute. For
                // example, 1500 after signing minus 900 existing gives 600. If either side has no
                // value, the nullable subtraction gives null.
                result = ((summeKundenMeinVertrag.NettoWert ?? summeKundenMeinVertrag.GewichteterNettoWertHeute) - (summeKunde.NettoWert ?? summeKunde.GewichteterNettoWertHeute));
            }
            return result;
        }
        #endregion

        #region bestehendeAuszahlungNEU


        /// <summary>
        /// Erzeugt die Ausgabe des bestehenden Angebotes
        /// </summary>
        /// <returns>Ausgabe für bestehenden Antrag</returns>
        public IEnumerable<BT_AusgabeObjekt> ErzeugeNIRAusgabe()
        {
            // The list is returned empty when there is no main insurance, so callers always get a
            // list and never null.
            List<BT_AusgabeObjekt> Ausgabe = new List<BT_AusgabeObjekt>();

            BT_Produkt produkt = this.LebenProdukt;
            BT_Elementarprodukt VersProdukt = this.LebenElementarProduktHV;
            BT_Person person = this.VersichertePerson;

            if (VersProdukt == null)
            {
                return Ausgabe;
            }

            // The premium blocks are appended in display order before the blank line, and the
            // benefit rows follow it. The Krankentagegeld block takes its product from TAA rather
            // than from the life product.
            BausteinBeitragssumme(Ausgabe, VersProdukt);
            BausteinBeitragsdepoteinzahlung(Ausgabe, produkt);
            BausteinBruttoBeitragGemaessZahlweise(Ausgabe, produkt);
            BausteinBeitragNettoGemaessZahlweise(Ausgabe, produkt);
            BausteinBeitragBavMisch(Ausgabe, VersProdukt.GewuenschteZahlungsweise, produkt);
            BausteinDynamik(Ausgabe, VersProdukt, string.Empty, true);
            BausteinKrankenTagegeldBeitrag(Ausgabe, this.TAA.GetKrankenProdukt());

            Ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            int Dauer;
            // A missing duration in years becomes 0, which is then passed to the lump-sum and rent
            // calculations below.
            Dauer = (VersProdukt.DauerInJahren()) ?? 0;
            // Only a product that is both a basic pension and a DAX pension skips the guaranteed
            // lump-sum row. Every other product gets it.
            if (VersProdukt.IstBasisRente() && VersProdukt.IstDaxRente())
            {
                // hier nichts machen, da z.B. DAX keine garantierte Kapitalabfindung und bonuskapitalabfindung hat
            }
            else
            {
                Ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("garantierte Kapitalabfindung", this.GarantierteKapitalabfindung(produkt, Dauer), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Zentriert, 2, 1, true));
            }

            // The guaranteed monthly rent row is added for every product. The survival,
            // care-option and death blocks follow it in this fixed order.
            Ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("garantierte monatliche Rente", this.GarantierteRenteMtl(produkt, Dauer), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Zentriert, 2, 1, true));
            BausteinUeberschriftErleben(Ausgabe, produkt, true);
            BausteinMtlRenteAusuebungPflegeoption(Ausgabe, person, produkt);
            BausteinBeiTod(Ausgabe, produkt);

            return Ausgabe;
        }

        /// <summary>
        /// Vergleich der Tarife auf Basis von Risikoklassen durchführen und in die Liste
        /// der Ausgabeobjekte einstellen.
        /// </summary>
        /// <returns>Risikoklassenfinder - Darstellung der Gesundheitsprüfung</returns>
        public IEnumerable<BT_AusgabeObjekt> ErzeugeRisikoklassenFinderBildschirmausgabe()
        {
            List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt>();

            // The risk-class rows are appended by ExpanderRisikoFinder into the new list, which is
            // then returned unchanged.
            this.ExpanderRisikoFinder(ausgabe);

            return ausgabe;
        }

        #endregion
    }
}
