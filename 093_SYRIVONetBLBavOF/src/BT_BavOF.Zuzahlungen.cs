/*
 * Builds the input group for a one-time top-up payment on a company pension product, plus the
 * heading and setter dispatch for the general provision tab. GetEfisZuzahlung first asks
 * IstZuzahlungErlaubt whether the product may take a top-up. If it may, the method builds a yes/no
 * checkbox, an amount field and a date field, sets their limits, checks and visibility conditions,
 * and adds the group to the given expander. If it may not, it adds nothing and removes any top-ups
 * already on the product. GetExpanderVersorgung builds the tab title, and SetWertProdukt sends
 * that tab's child fields to their setters by key.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// Steuerung der OF Ebene.
    /// </summary>
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Zuzahlungen

        /// <summary>
        /// Builds the top-up fields under expander; when pruefen is true, the maximum-amount check
        /// in PruefeMaxWertZuzahlung also runs once amount and date both have values.
        /// </summary>
        private void GetEfisZuzahlung(BT_ErfassungsfeldInfo expander, Boolean pruefen)
        {
            Decimal? neuerWert = null;

            var produkt = BavProdukt();

            if (IstZuzahlungErlaubt(produkt))
            {
                var element = BavElementarProdukt();

                // The group comes from the factory, and its display text is overwritten here.
                var zuzahlungGruppe = BT_LebenEfiFactory.GruppeZuzahlungenEFI;
                zuzahlungGruppe.AnzeigeText = "Einmalige Zuzahlung";

                // The checkbox key "ZuzahlungJN" is the key that the visibility and
                // mandatory-field conditions added further down test against.
                var cbxZuzahlung = new BT_ErfassungsfeldInfo<Boolean?>
                {
                    Schluessel = "ZuzahlungJN",
                    AnzeigeText = "Einmalige Zuzahlung",
                }
                .AddTo(zuzahlungGruppe, GetWertZuzahlung, false, SetWertZuzahlung, true);

                IBT_Meldung warnung;
                // This is a second eligibility check, based on tariff limits, the current user,
                // the partner list and the module; when it fails, warnung may carry the reason,
                // which the else branch shows as a hint.
                var zuzahlungen = new BT_ZuzahlungenLeben(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                if (zuzahlungen.IstErlaubt(out warnung))
                {
                    var efiZuzahlung = BT_ErfassungsfeldFabrik.InfoDecimalEuroPflicht("ZuzahlungsWert", "Höhe der einmaligen Zuzahlung")
                        .AddTo(zuzahlungGruppe, GetWertZuzahlung);
                    // The 250 EUR minimum is the same amount quoted in the warning text used when
                    // no top-up room remains.
                    efiZuzahlung.Min = 250m;

                    // Maximalwert der Zuzahlung
                    if (produkt.IstDirektversicherung() || produkt.IstPensionskasse() || produkt.IstPensionsfonds())
                    {
                        // A maximum is set only for direct insurance, pension fund and
                        // Pensionskasse products, and only when the user lacks the right for
                        // extended limits; otherwise the amount has no upper bound here.
                        if (!AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                        {
                            if (VorgabeArt != BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
                            {
                                // When the default type is not gross contribution, the maximum is
                                // the full one-off BAV limit. If the client already has a section
                                // 40b direct insurance, that limit excludes the special
                                // contribution; otherwise it includes it. The product start date
                                // is used, falling back to now.
                                if (AnalysePartnerDatenKunde.GetBestehendeDv40b(null).Any())
                                {
                                    DateTime locBeginn = produkt.Beginn_DateTime ?? DateTime.Now;
                                    efiZuzahlung.Max = BT_Steuergroessen.MaxBavBeitrag(locBeginn, BT_ST_Zahlungsweise.Einmalig_6);
                                }
                                else
                                {
                                    DateTime locBeginn = produkt.Beginn_DateTime ?? DateTime.Now;
                                    efiZuzahlung.Max = BT_Steuergroessen.MaxBavBeitragMitSonderbeitrag(locBeginn, BT_ST_Zahlungsweise.Einmalig_6);
                                }
                            }
                            else
                            {
                                // For gross contribution, the reference year comes from the start
                                // of the existing top-up contribution, else from the commitment
                                // date, else from the current year; the limits are then evaluated
                                // for 1 January of that year.
                                var zuzahlungBeitrag = produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Zuzahlung);
                                Int32 locJahr = DateTime.Now.Year;
                                if (zuzahlungBeitrag != null && zuzahlungBeitrag.Erhebung != null && zuzahlungBeitrag.Erhebung.Von_DateTime.HasValue)
                                {
                                    locJahr = zuzahlungBeitrag.Erhebung.Von_DateTime.Value.Year;
                                }
                                else if (produkt.BAV.Zusagedatum_DateTime.HasValue)
                                {
                                    locJahr = produkt.BAV.Zusagedatum_DateTime.Value.Year;
                                }
                                DateTime locJahresbeginn = new DateTime(locJahr, 1, 1);

                                Boolean hatAltvertrag = AnalysePartnerDatenKunde.BestehenderVertrag
                                    .OfType<BT_LebenVertrag>()
                                    .Any(altvertrag => altvertrag.IstDv40b());
                                // Contributions already counted for that year reduce the room left
                                // for the top-up.
                                Decimal locBeitragImJahr = BerechneBeitragImJahr(locJahr);

                                if (hatAltvertrag)
                                {
                                    Decimal locMaxBeitrag = BT_Steuergroessen.MaxBavBeitrag(locJahresbeginn, BT_ST_Zahlungsweise.Einmalig_6);
                                    // Example: with a yearly maximum of 7000 and 6900 already
                                    // paid, Max becomes 100, which is below the 250 minimum, so
                                    // the branch below hides the checkbox.
                                    Decimal locMaxZuzahlung = locMaxBeitrag - locBeitragImJahr;
                                    efiZuzahlung.Max = locMaxZuzahlung;
                                    efiZuzahlung.MaxFehlerText = String.Format(SYRIVO.Net.BL.BAV.Resource.FehlerMaxZuzahlungMitAltvertrag, locMaxBeitrag, locMaxZuzahlung);
                                }
                                else
                                {
                                    Decimal locMaxBeitrag = BT_Steuergroessen.MaxBavBeitragMitSonderbeitrag(locJahresbeginn, BT_ST_Zahlungsweise.Einmalig_6);
                                    Decimal locSonderbeitrag = BT_Steuergroessen.GetSonderbeitrag(BT_ST_Zahlungsweise.Einmalig_6);
                                    Decimal locMaxZuzahlung = locMaxBeitrag - locBeitragImJahr;
                                    efiZuzahlung.Max = locMaxZuzahlung;
                                    // Without an older 40b contract, the error text also quotes
                                    // the special contribution included in the higher limit.
                                    efiZuzahlung.MaxFehlerText = String.Format(SYRIVO.Net.BL.BAV.Resource.FehlerMaxZuzahlungOhneAltvertrag, locMaxBeitrag, locSonderbeitrag, locMaxZuzahlung);
                                }

                                // When the remaining room is under the minimum, the checkbox is
                                // forced to false, written back through SetWertZuzahlung so the
                                // model matches, hidden, and given a warning.
                                if (efiZuzahlung.Max < efiZuzahlung.Min)
                                {
                                    cbxZuzahlung.Wert = false;
                                    SetWertZuzahlung(cbxZuzahlung);
                                    cbxZuzahlung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                                    cbxZuzahlung.AddMeldung(BT_MeldungsFactory.Instance
                                        .GetBT_Meldung(BT_ST_Meldungsart.Warnung, null, "Keine Zuzahlung möglich, da bereits mit dem Zuzahlungsmindestbetrag von 250,00 EUR der BAV-Maximalbeitrag überschritten wird."));
                                }
                            }
                        }
                    }

                    // ZuzahlungsTermin
                    var efiZuzahlungTermin = BT_ErfassungsfeldFabrik.InfoDatumPflicht("ZuzahlungsTermin", "Zuzahlung erfolgt per");
                    efiZuzahlungTermin.UpdateNoetig = true;
                    efiZuzahlungTermin.Typ = BT_Typ.Zuzahlung;
                    DateTime? locProduktBeginn = produkt.Beginn_DateTime;
                    if (locProduktBeginn.HasValue)
                    {
                        // The earliest allowed top-up date is the product start date with the time
                        // part removed; with no start date, no lower bound is set.
                        efiZuzahlungTermin.Min = locProduktBeginn.Value.Date;
                        efiZuzahlungTermin.MinFehlerText = SYRIVO.Net.BL.BAV.Resource.FehlerMinZuzahlungstermin;
                    }
                    efiZuzahlungTermin.AddTo(zuzahlungGruppe, GetWertZuzahlung);

                    // Prüfungen von z.B. Max-Wert
                    if (pruefen && efiZuzahlung.HatWert() && efiZuzahlungTermin.HatWert())
                    {
                        // The check's message, if any, is attached to the amount field; neuerWert
                        // receives the out value.
                        IBT_Meldung meldung = PruefeMaxWertZuzahlung(out neuerWert, AktuellerBenutzer);
                        if (meldung != null)
                        {
                            efiZuzahlung.AddMeldung(meldung);
                        }
                    }
                    if (efiZuzahlung.HatWert() && efiZuzahlungTermin.HatWert())
                    {
                        // The end of the premium-payment period is element start plus years times
                        // 12 plus months, with missing durations counted as 0; for example, 20
                        // years and 6 months gives 246 months. This line assumes the element has a
                        // start date.
                        Int32 locLaufzeitJahre = element.GetBeitragszahlungsdauerInJahren() ?? 0;
                        Int32 locLaufzeitMonate = element.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0;
                        DateTime? locSeitTermin = efiZuzahlungTermin.WertDatum();
                        DateTime locBis = element.Beginn_DateTime.Value.AddMonths(locLaufzeitJahre * 12 + locLaufzeitMonate);
                        // The remaining term runs from the chosen date to the element's expiry
                        // date, not to the end of premium payment.
                        var locRestLaufzeit = element.Ablauf_DateTime.Differenz(locSeitTermin);

                        // These rules are an else-if chain, so at most one error is added, and the
                        // first rule that matches wins.
                        if (locBis < locSeitTermin)
                        {
                            // Bezahlungszeitraum abgelaufen
                            efiZuzahlungTermin.AddMeldung(BT_MeldungsFactory.Instance
                                .GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Eine Zuzahlung ist nur während der Beitragszahlungsdauer möglich."));
                        }
                        else if (element.IstDaxRente() && locRestLaufzeit.LaufzeitJahre < 5)
                        {
                            // DAX pension tariffs need at least 5 full years remaining.
                            efiZuzahlungTermin.AddMeldung(BT_MeldungsFactory.Instance
                                .GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Eine Zuzahlung muss mindestens 5 Jahre vor dem Rentenbeginn einbezahlt werden."));
                        }
                        else if (!element.IstInvestGarant()
                            && (element.IstGTarif() || element.HatSicherungskonzept())
                            && locRestLaufzeit.LaufzeitJahre < 3)
                        {
                            // G tariffs and tariffs with a safeguarding concept need at least 3
                            // years remaining, unless the element is InvestGarant.
                            efiZuzahlungTermin.AddMeldung(BT_MeldungsFactory.Instance
                                .GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Eine Zuzahlung ist nicht bei einer Restlaufzeit von weniger als 3 Jahre erlaubt."));
                        }
                        else if (locRestLaufzeit.LaufzeitJahre == 0)
                        {
                            // In the general case, a remaining term under one month is rejected;
                            // this check is reached only when whole years equal 0.
                            if (locRestLaufzeit.LaufzeitMonate < 1)
                            {
                                efiZuzahlungTermin.AddMeldung(BT_MeldungsFactory.Instance
                                    .GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Eine Zuzahlung ist nicht bei einer Restlaufzeit von weniger als 1 Monat erlaubt."));
                            }
                        }
                    }

                    // When the checkbox is true, amount and date become mandatory and are checked
                    // on the next step; otherwise they are hidden and lose their mandatory flag.
                    zuzahlungGruppe
                    .AddBedingung(BT_BedingungFabrik.AddKennzeichen("ZuzahlungJN", BT_Vergleich.Gleich, true,
                        new[]{ "ZuzahlungsWert", "ZuzahlungsTermin"}, BT_Kennzeichen.Pflichtfeld, BT_Kennzeichen.PruefenBeiWeiter))
                    .AddBedingung(BT_BedingungFabrik.AddKennzeichen("ZuzahlungJN", BT_Vergleich.Ungleich, true,
                        new[] { "ZuzahlungsWert", "ZuzahlungsTermin" }, BT_Kennzeichen.Unsichtbar))
                    .AddBedingung(BT_BedingungFabrik.DelPflichtfeld("ZuzahlungJN", BT_Vergleich.Ungleich, true, "ZuzahlungsWert"))
                    .AddBedingung(BT_BedingungFabrik.DelPflichtfeld("ZuzahlungJN", BT_Vergleich.Ungleich, true, "ZuzahlungsTermin"))
                    ;

                    // This applies the same outcome immediately for the current value, so a false
                    // or null checkbox hides both fields before any condition is evaluated.
                    if (cbxZuzahlung.Wert != true)
                    {
                        efiZuzahlung.PflichtFeld = false;
                        efiZuzahlung.AddUnsichtbarUndKeinPflichtfeld();
                        efiZuzahlungTermin.PflichtFeld = false;
                        efiZuzahlungTermin.AddUnsichtbarUndKeinPflichtfeld();
                    }

                    // If either field carries a child entry keyed "Fehler", the checkbox is marked
                    // as needing an update.
                    if (efiZuzahlung.KindInfos.Union(efiZuzahlungTermin.KindInfos).Any(x => x.Schluessel == "Fehler"))
                    {
                        cbxZuzahlung.UpdateNoetig = true;
                    }
                }
                else
                {
                    // A top-up is refused by BT_ZuzahlungenLeben: the checkbox is set to false,
                    // written back, and hidden; the reason appears only as a hint.
                    cbxZuzahlung.Wert = false;
                    SetWertZuzahlung(cbxZuzahlung);
                    cbxZuzahlung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    if (warnung != null)
                    {
                        cbxZuzahlung.AddMeldungNurAlsHinweis(warnung);
                    }
                }
                // The group reaches the expander only on the eligible path; the return skips the
                // deletion below.
                zuzahlungGruppe.AddTo(expander);
                return;

            }
            // For ineligible products, existing top-ups are deleted so that none remain on the
            // product.
            BT_Zuzahlungen.Löschen(produkt);

        }

        /// <summary>
        /// prüft, ob Zuzahlungen erlaubt sind
        /// </summary>
        /// <param name="produkt"></param>
        /// <returns></returns>
        private Boolean IstZuzahlungErlaubt(BT_Produkt produkt)
        {
            // Unterstützungskasse
            if (produkt.IstUnterstuetzungskasse())
            {
                // Each exclusion below returns false as soon as it matches: support fund, serial
                // offer, employee Pensionskasse, liquidation insurance and multiplication.
                return false;
            }
            // bei Serienangeboten keine Zuzahlung erlaubt
            if (IstSerienangebotBAV)
            {
                return false;
            }

            // PK-MA
            if (produkt.IstPensionskasseMitarbeiter())
            {
                return false;
            }
            // ALV
            if (produkt.IstLiquidationsversicherung())
            {
                return false;
            }
            // Vervielfältigung
            if (produkt.IstVervielfaeltigung())
            {
                return false;
            }

            // True only when none of the exclusions applied.
            return true;
        }

        #endregion Zuzahlungen

        #region allgemeine Versorgung

        private BT_ErfassungsfeldInfo GetExpanderVersorgung(BT_Produkt produkt)
        {
            string strVersicherungen = null;

            var serienangebot = IstSerienangebotBAV;
            // For a serial offer with outsourcing, the title names the reinsured scheme only for a
            // pension fund or support fund; other products leave it null, so the fallback below
            // applies.
            if (serienangebot && IstAuslagerung)
            {
                if (produkt.IstPensionsfonds())
                {
                    strVersicherungen = "Rückdeckung für TALDAZA-L";
                }
                else if (produkt.IstUnterstuetzungskasse())
                {
                    strVersicherungen = "Rückdeckung für RALDATOR";
                }
            }
            else if (IstAnalyseRechner)
            {
                // In the analysis calculator, the text for the implementation path is wrapped in a
                // tax and social insurance analysis title.
                strVersicherungen = "Steuer- und SV-Analyse (" + produkt.BavDurchfuehrungswegText(false) + ")";
            }
            else
            {
                strVersicherungen = produkt.BavDurchfuehrungswegText(false);
            }
            if (String.IsNullOrEmpty(strVersicherungen))
            {
                // This covers both a null title and an empty text for the implementation path.
                strVersicherungen = "Versorgung";
            }

            if (serienangebot)
            {
                // The prefix is added after the fallback, so a serial offer can produce
                // "Gruppenangebot - Versorgung".
                strVersicherungen = "Gruppenangebot - " + strVersicherungen;
            }

            // The key "GruppeVersicherungen" is the one SetWertProdukt dispatches on.
            return new BT_ErfassungsfeldInfo("GruppeVersicherungen", strVersicherungen);
        }

        private void SetWertProdukt(BT_ErfassungsfeldInfo _tabEfi)
        {
            if (_tabEfi == null)
            {
                throw new ArgumentNullException("_tabEfi");
            }

            // If the whole tab is marked not to call setters, nothing is written; otherwise each
            // child is filtered by the same mark.
            if (_tabEfi.IstSetterNichtAufrufen())
            {
                return;
            }

            foreach (var efi in _tabEfi.KindInfos.Where(feld => !feld.IstSetterNichtAufrufen()))
            {
                String locSchluessel = efi.Schluessel;

                // Only "GruppeVersicherungen" has a setter; children with other keys are passed
                // over without effect.
                switch (locSchluessel)
                {
                    //Startseite Versicherungen:
                    case "GruppeVersicherungen":
                        {
                            SetWertVersicherungen(efi);
                            break;
                        }
                }
            }
        }


        #endregion allgemeine Versorgung
    }
}
