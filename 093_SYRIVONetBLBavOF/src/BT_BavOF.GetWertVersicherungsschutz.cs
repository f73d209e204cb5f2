/*
 * Maps keys of entry fields (efi.Schluessel) to reads and writes on the BAV product that
 * BavProdukt() returns, on the insured person and on the sales product. The setters take a
 * BT_ErfassungsfeldInfo value and push it into the product through helper classes. The getters
 * switch on the key and return a boxed value, or null for keys they do not handle, so callers must
 * expect null. SetWertVorgabeWert first stores the target value and only then, for gross
 * contributions, asks the product to recalculate. GetWertVoreinstellung chooses between a
 * configured default and a standard value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;

namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        // ==================================================================
        #region set
        // ------------------------------------------------------------------
        #region <<Tabelle.Push>> ---- Übergibt an Produktklasse durch Aufruf der LEBEN-Methode   
        // ---------------------------------------
        #region SetWertVorgabeWert
        /// <summary>
        ///  Übergibt VorgabeArt und VorgabeWert
        /// </summary>
        /// <param name="efi"></param>
        public void SetWertVorgabeWert(BT_ErfassungsfeldInfo efi)
        {
            // The product is fetched fresh on each call, so all steps below act on the product
            // that BavProdukt() currently returns.
            BT_Produkt produkt = BavProdukt();
            decimal? vorgabeWert = efi.WertDezimal();

            string vorgabeArt = VorgabeArt;
            // The entered amount is adjusted only when the target type is the gross contribution
            // and the employer contribution type is agBeitragBav; in every other case it is stored
            // unchanged.
            if (vorgabeArt == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
            {
                // vorgabeWert = Bruttobeitrag (bzw. (AG-Beitrag + AG-Beitrags-Zuschuss) bzw. (AG-Beitrag + AVWL)
                if (produkt.BAV != null)
                {
                    BT_ST_AgBeitrag? bPert = produkt.BAV.VorgabeAgBeitrag;
                    if (bPert != null &&
                        bPert == BT_ST_AgBeitrag.agBeitragBav)
                    {
                        // Missing euro or percent amounts count as 0, so which branch runs depends
                        // only on which employer part is positive.
                        decimal avbeWert = produkt.GetAvwlBeitrag();
                        decimal agBeitragEur = produkt.GetAgBeitragEur() ?? 0,
                            agBeitragPrz = produkt.GetAgBeitragProzent() ?? 0;
                        // A positive percentage wins over a euro amount. Only without a percentage
                        // is the euro amount added, e.g. 100 entered, 20 euro employer share and
                        // 6.65 AVWL give 126.65; with neither, the value passes through.
                        if (agBeitragPrz > 0)
                            vorgabeWert =
                                Math.Round(
                                    ((vorgabeWert ?? 0 - agBeitragEur - avbeWert) *
                                     (1 + agBeitragPrz*0.01m)), 2,
                                    MidpointRounding.AwayFromZero) + agBeitragEur + avbeWert;
                        else if (agBeitragEur > 0)
                            vorgabeWert = (vorgabeWert ?? 0) + agBeitragEur + avbeWert ;
                    }

                }

            }

            // Stored for every target type, not only for the gross contribution, and before the
            // recalculation below, which relies on the new value.
            BT_Vorgabewert.SetVorgabeWert(vorgabeWert, produkt);


            // Only a gross-contribution target triggers KorrigiereAnBeitrag; other target types
            // leave the dependent contribution values as they are.
            if (vorgabeArt == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel) // Berechnung

                produkt.KorrigiereAnBeitrag();
        }
        #endregion SetWertVorgabeWert
        // ---------------------------------------
        #region SetMitarbeitertarifGewaehlt
        /// <summary>
        /// Setzt ggf. die Tarifstufe muss ggf. im Zusammenhang mit SetTarifstufe gesehen werden
        /// </summary>
        /// <param name="produkt">produkt, an dem die Tarifstufe gesetzt werden soll</param>
        /// <param name="istMitarbeitertarifGewaehlt">true = Mitarbeitertarif
        ///     false = je nach Gesellschaft Einzeltarif oder K2, null=nicht gesetzt</param>
        internal static void SetMitarbeitertarifGewaehlt(BT_Produkt produkt, bool? istMitarbeitertarifGewaehlt)
        {
            // A null choice changes nothing. True always sets the Mitarbeiter step, whatever step
            // was there before.
            if (istMitarbeitertarifGewaehlt == true) // Mitarbeitertarif
            {
                BT_TarifstufeInfo.FuelleBipro(BT_TarifstufeInfo.Mitarbeiter.Schluessel, produkt);
            }
            else if (istMitarbeitertarifGewaehlt == false) 
            {
                // With false, the tariff step is replaced only if the current variant is
                // Mitarbeitertarif_M; any other step already set is kept.
                BT_TarifstufeInfo info = BT_TarifstufeInfo.Create(produkt);
                if (info != null &&
                    info.Variante == BT_EnumVarianteErweitert.Mitarbeitertarif_M)
                {
                    // Support-fund products fall back to K2 and all others to Einzeltarif.
                    if (produkt.IstUnterstuetzungskasse())
                        BT_TarifstufeInfo.FuelleBipro(BT_TarifstufeInfo.K2.Schluessel, produkt);
                    else
                        BT_TarifstufeInfo.FuelleBipro(BT_TarifstufeInfo.Einzeltarif.Schluessel, produkt);
                }
            }
        }
        #endregion SetMitarbeitertarifGewaehlt
        // ---------------------------------------
        #region SetWertZuzahlung
        void SetWertZuzahlung(BT_ErfassungsfeldInfo efi)
        {
            // The ZuzahlungJN, ZuzahlungsWert and ZuzahlungsTermin keys are handled; other keys
            // change nothing.
            BT_Produkt produkt = BavProdukt();
            switch (efi.Schluessel)
            {
                case "ZuzahlungJN":
                    // Each true value appends one Beitrag of ArtID Zuzahlung in euro with payment
                    // mode Sonstiges_5 and an empty Erhebung period; amount and date are filled
                    // later through the value and date keys.
                    if (efi.WertBool() == true)
                    {
                        produkt.Beitrag.Add(new BT_Beitrag
                        {
                            ArtID = BT_EnumBeitragErweitert.Zuzahlung,
                            Zahlungsweise = BT_ST_Zahlungsweise.Sonstiges_5,
                            Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                            Erhebung = new BT_Zeitraum()
                        }
                        );
                    }
                    else
                        BT_Zuzahlungen.Löschen(produkt);
                    break;
                case "ZuzahlungsWert":
                    // Index 0 addresses the first top-up payment; only this one entry is edited
                    // here.
                    BT_Zuzahlungen.SetZuzahlungswert(efi.WertDezimal(), produkt, 0);
                    break;
                case "ZuzahlungsTermin":
                    // An empty date is ignored, so an earlier top-up date stays in place.
                    if (efi.WertDatum() != null)    // muss eingegeben sein
                    {
                        BT_Zuzahlungen.SetZuzahlungstermin(efi.WertDatum().Value, produkt, 0);
                    }
                    break;
            }
        }
        #endregion SetWertZuzahlung        
        #endregion <<<Tabelle.Push>>> ---- Übergibt an Produktklasse durch Aufruf der LEBEN-Methode                      
        // ---------------------------------------
        #endregion set

        // ==================================================================
        #region get

        #region getWert ---- Aufbereitung für Oberfläche

        #region GetWertZusage
        // Wird auch rufweise benötigt durch AntragBAV-Rechner
        protected internal object GetWertZusage(BT_ErfassungsfeldInfo efi)
        {
            // A null field yields null, and so does any key not listed in the switch.
            if (efi == null)
                return null;
            BT_Produkt produkt = BavProdukt();
            switch (efi.Schluessel)
            {
                case "Finanzierungsform":
                    // The financing form is returned as the enum's ToString text, not as an
                    // Auswahlliste key.
                    BT_FinanzierungInfo fiInfo = BT_FinanzierungInfo.Create(produkt);
                    if (fiInfo == null)
                        break;
                    BT_ST_Finanzierungsform? finanzForm = fiInfo.FinanzForm;
                    return finanzForm.ToString();

                case "BezugsrechtAGBeitrag":
                    // The revocability entry is read from VerkaufsProdukt rather than from the BAV
                    // product.
                    BT_WiderruflichInfo widerruflich = BT_WiderruflichInfo.Create(VerkaufsProdukt);
                    if (widerruflich == null)
                        break;
                    return widerruflich.Text;

                case "ZusageArt":
                    BT_ZusageArtInfo zusageArtInfo = BT_ZusageArtInfo.Create(produkt);
                    if (zusageArtInfo == null)
                        break;
                    // A further commitment form takes precedence over the basic commitment form.
                    // Only when both are unset does a liquidation policy fall back to the info's
                    // Text; otherwise the result is null.
                    BT_ST_WeitereZusageform? weitereZusageArt = zusageArtInfo.WeitereZusageArt;
                    if (weitereZusageArt != null)
                    {
                        weitereZusageArt = zusageArtInfo.WeitereZusageArt;
                        return weitereZusageArt.ToString();
                    }

                    BT_ST_Zusageform? zusageArt = zusageArtInfo.ZusageArt;
                    if (zusageArt != null)
                    {
                        zusageArt = zusageArtInfo.ZusageArt;
                        return zusageArt.ToString();
                    }
                    if (produkt.IstLiquidationsversicherung())
                        return zusageArtInfo.Text;
                    break;


                case "Finanzierungsart":
                    BT_ZahlweiseFinanzierungsartInfo fInfo = BT_ZahlweiseFinanzierungsartInfo.Create(produkt);
                    if (fInfo == null)
                        return null;
                    return fInfo.Schluessel;


                case "AnspruchAN":
                    // Like BezugsrechtAGBeitrag, forfeitability is read from the sales product.
                    BT_VerfallbarkeitInfo verfallInfo = BT_VerfallbarkeitInfo.Create(VerkaufsProdukt);
                    if (verfallInfo == null)
                        return null;

                    return verfallInfo.Schluessel;



            }
            return null;
        }
        #endregion GetWertZusage
        // -------------------------
        #region GetWertVervielfaeltigung
        /// <summary>
        /// Übergibt ganzen Wert aus verteilten Daten, wie z.B. Summen-Verteilungen
        /// - GeleisteterBeitrag
        /// - Abfindung (durch Vererbung zur Methoden-Erweiterung geworden)
        /// </summary>
        /// <param name="efi"></param>
        /// <returns></returns>
        object GetWertVervielfaeltigung(BT_ErfassungsfeldInfo efi)
        {
            // Abfindung is returned directly from the insured person; every other key goes through
            // the per-year lookup below.
            switch (efi.Schluessel)
            {
                case "Abfindung":
                    return VersichertePerson.GetAbfindung();
            }


            int jahr;  // nachlaufende 2 Stellen

            // Keys such as GeleisteterBeitragBav plus a number encode a year offset. The text
            // after the prefix's length is parsed as an integer, and a non-numeric remainder gives
            // null.
            if (efi.Schluessel.Contains("GeleisteterBeitragBav"))
            {
                if (int.TryParse(efi.Schluessel.Remove(0, "GeleisteterBeitragBav".Count()), out jahr))
                {
                    BT_Produkt bav = BavProdukt();
                    // The offset is subtracted from the year of Betriebsaustritt, e.g. a suffix of
                    // 2 selects the entry whose Jahr lies two years before the exit year.
                    // Betriebsaustritt must hold a value here.
                    int jahr2digit = VersichertePerson.Betriebsaustritt.Value.Year - jahr;
                    if (bav.BAV.GeleisteterBavBeitrag != null)
                    {
                        // The first matching entry wins. No match gives null, and a match without
                        // Betrag gives 0.
                        BT_GeleisteterBavBeitrag gb = bav.BAV.GeleisteterBavBeitrag.FirstOrDefault<BT_GeleisteterBavBeitrag>(x => x.Jahr == jahr2digit);
                        if (gb != null)
                            return gb.Betrag ?? 0;
                    }
                }
            }
            return null;
        }
        #endregion GetWertVervielfaeltigung
        // ----------------------------
        #region GetWertVersicherungsschutz
        // Wird auch rufweise benötigt durch AntragBAV-Rechner
        public object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo efi)
        {
            // Months per year, used below to turn a yearly survivor pension into a monthly one.
            const int bps = 12;

            if (efi == null)
                return null;
            // A missing product is reported as an exception, while a null field only returns null.
            BT_Produkt p = BavProdukt();
            if (p == null)
                throw new NullReferenceException("BavOF.GetWertVersicherungsschutz(..) benötigt gültiges Leben-Produkt");
            // die eine und einzige Hauptversicherung, denn bei BAV gibt es nur eine (auch wenn im Bipro mehrere stehen)
            BT_Elementarprodukt hauptversicherung = p.GetHauptVersicherung();

            // Read once, so the person-based keys (Berufsstand, Beruf, EingabeBerufsgruppe,
            // Bruttomonatsgehalt) all use the same person for this call.
            BT_Person versicherterMensch = VersichertePerson;

            switch (efi.Schluessel)
            {
                case "Gesellschaft":
                    BT_GesellschaftInfo gesInfo = BT_GesellschaftInfo.Create(p);
                    if (gesInfo != null)
                        return gesInfo.Schluessel;
                    break;
                // Without a tariff step this returns false, never null.
                case "MitarbeiterTarif":
                    BT_TarifstufeInfo tarifStufeInfo = BT_TarifstufeInfo.Create(p);
                    if (tarifStufeInfo != null && tarifStufeInfo.Variante == BT_EnumVarianteErweitert.Mitarbeitertarif_M)
                        return true;
                    return false;
                case "Pflegeoption":
                    if (hauptversicherung != null)
                        return hauptversicherung.HatPflegeoption();
                    break;
                case "TarifArt":
                    // Reading TarifArt also writes to the product: the main insurance's
                    // Produktgruppe is set to the one of the tariff type, so this read keeps the
                    // two in step.
                    BT_TarifArtInfo tarifArtInfo = BT_TarifArtInfo.Create(p);
                    if (tarifArtInfo != null)
                    {
                        // ggf. Hauptversicherung mit produktgruppe (TarifArt) versehen
                        if (hauptversicherung != null &&
                            hauptversicherung.Produktgruppe != tarifArtInfo.ProduktGruppe)
                            hauptversicherung.Produktgruppe = tarifArtInfo.ProduktGruppe;
                        return tarifArtInfo.Schluessel;
                    }
                    break;
                case "TarifAuspraegung":
                    // The field's own selection list is passed in, so the resolved key depends on
                    // the choices the field currently offers.
                    BT_TarifAuspraegungInfo auspraegungInfo = BT_TarifAuspraegungInfo.Create(p, efi.GetAuswahlListe<string>());
                    if (auspraegungInfo != null)
                        return auspraegungInfo.Schluessel;
                    break;
                case "TarifStufe":
                    BT_TarifstufeInfo stufeInfo;
                    stufeInfo = BT_TarifstufeInfo.Create(p);
                    // Returns the key of the matching Auswahlliste entry rather than the info's
                    // own Schluessel.
                    if (stufeInfo != null)
                        return stufeInfo.AuswahlEintrag().Schluessel;

                    break;
                case "Berufsstand":
                    BT_BerufsstandInfo info = BT_BerufsstandInfo.Create(versicherterMensch);
                    if (info != null)
                        return info.Schluessel;

                    return null;
                case "Beruf":
                    return BLLebenOF.getWertPersonObj(efi, versicherterMensch);

                case "ErmittlungsartBerufsgruppe":
                    return BT_ErmittlungsartBerufsgruppeInfo.GetKey(p);
                case "EingabeBerufsgruppe":
                    return BT_BerufsgruppeInfo.GetKey(p, versicherterMensch);
                case "Versicherungsbeginn":
                    if (p != null)
                        return p.Beginn_DateTime;
                    break;
                case "ZusageBeginn":
                    // IstSerienangebotBAV is passed along, so a series offer can read the
                    // commitment start differently.
                    return BT_EntgeltumwandlungInfo.LeseBipro(p, IstSerienangebotBAV);
                case "EndAlter":
                    if (hauptversicherung != null)
                        return hauptversicherung.Endalter;
                    break;
                case "Rentenbeginn":
                    return BT_RentenbeginnInfo.CreateSchluessel(hauptversicherung);
                case "VorgabeArt":
                    BT_VorgabeArtInfo artInfo;
                    artInfo = BT_VorgabeArtInfo.Create(p);
                    if (artInfo != null)
                        return artInfo.Schluessel;
                    break;
                case "VorgabeWert":
                    // Same source as the Bruttobeitrag key, with the second argument true.
                    return BT_Vorgabewert.GetVorgabeWert(p, true);
                case "HinterbliebenenRenteArt":
                    BT_HinterbliebenenVorgabeInfo infoR;
                    infoR = BT_HinterbliebenenVorgabeInfo.Create(hauptversicherung);
                    if (infoR != null)
                        return infoR.Schluessel;
                    break;
                case "HinterbliebenenRenteWert":
                    BT_Rente r = hauptversicherung as BT_Rente;
                    if (r != null && r.Hinterbliebenenversorgung != null)
                    {
                        decimal? renteWert = r.Hinterbliebenenversorgung.VorgabeWert;
                        if (renteWert != null)
                        {
                            BT_ST_VorgabeArt? renteArt = r.Hinterbliebenenversorgung.VorgabeArt;
                            // Only an absolute survivor amount is divided by 12, e.g. 2400 becomes
                            // 200.00 and 1000 becomes 83.33; other target types are returned as
                            // stored.
                            if (renteArt == BT_ST_VorgabeArt.Absolut)
                            {
                                // Umrechnung von jährlich in monatlich
                                decimal? renteMtl = renteWert / bps;
                                // Math.Round without a MidpointRounding argument rounds midpoints
                                // to the even neighbour.
                                renteWert = Math.Round(renteMtl.Value, 2);
                            }
                            return renteWert;
                        }
                    }
                    break;
                case "AnalyseNeuAGVorgabeArt":
                    BT_AgBeitragInfo infoAgBeitrag = BT_AgBeitragInfo.Create(p);
                    if (infoAgBeitrag != null)
                        return infoAgBeitrag.Schluessel;
                    return null;
                case "AnalyseNeuAGBeitragBavEur":
                    // Euro and percent employer parts come straight from the product and may be
                    // null.
                    return p.GetAgBeitragEur();
                case "AnalyseNeuAGBeitragProzent":
                    return p.GetAgBeitragProzent();
                case "AnalyesNeuVwl":
                    BT_VwlUmwandlungInfo vwlUmwandlungInfo = BT_VwlUmwandlungInfo.Create(p);
                    if (vwlUmwandlungInfo != null)
                        return vwlUmwandlungInfo.Schluessel;
                    return null;
                case "VwlAnteil":
                    // The VWL share is the sum of the employer and employee VWL parts.
                    return p.GetBavVwlAg() + p.GetBavVwlAn();
                case "AvwlAnteil":
                    return p.GetAvwlBeitrag();
                case "Zahlweise":
                    return BT_ZahlweiseInfo.GetGewuenschteZahlweise(hauptversicherung);
                case "BeitragDauerJaNein":
                    return BeitragszahldauerGewuenscht;
                case "BeitragDauer":
                    return BT_DauerInfo.GetBeitragsDauer(p);
                case "Dauer":
                    return p.DauerInJahren();

                case "Rentengarantiezeit":    // Garantie
                    BT_Rente bav = hauptversicherung as BT_Rente;
                    if (bav != null)
                    {
                        BT_Dauer bez = bav.Garantiezeit;
                        if (bez != null)
                            return bez.LaufzeitJahre;
                    }
                    break;
                case "Rentensteigerung":
                    // A missing pension increase is shown as 0 instead of null.
                    return BT_RentensteigerungInfo.Create(hauptversicherung) ?? 0;
                case "Dynamik":
                    // Dynamik is true if either the main insurance or the product has at least one
                    // entry. Without a main insurance only the product is checked.
                    if (hauptversicherung == null || hauptversicherung.Dynamik == null || hauptversicherung.Dynamik.Count == 0)
                        if (p.Dynamik == null || p.Dynamik.Count == 0)
                            return false;

                    return true;
                case "DynamikProzent":
                    decimal? result = BT_DynamikProzentwertHV.GetDynamikProzent(p);
                    // Only whole percentages are returned, as int, e.g. 3.00 gives 3; a fractional
                    // value such as 2.5 or a missing value falls through to null.
                    if (result != null && Math.Floor(result.Value) == result.Value)
                        return Convert.ToInt32(result);
                    break;
                case "DynamikEndAlter":
                    int? ergebnis = BT_DynamikEndalterHV.GetDynamikEndalterBav(p, PartnerListe);
                    return ergebnis;
                case "Bruttobeitrag":
                    return BT_Vorgabewert.GetVorgabeWert(p, true);
                    
                case "Bruttomonatsgehalt":
                    // The salary year is taken from the commitment date when one is set; otherwise
                    // null is passed and the person's method picks its own year.
                    int? jahr = p.BAV != null && p.BAV.Zusagedatum_DateTime.HasValue?
                        p.BAV.Zusagedatum_DateTime.Value.Year : null;
                        
                    if (versicherterMensch != null)
                        return versicherterMensch.GetBruttoMtlOhneVwl(jahr);
                    break;
                
                
                case "Umwandlungsprozentsatz":
                    // Both percentage keys read the same info: Umwandlungsprozentsatz returns its
                    // key and ArbeitgeberProzentsatz its Prozentwert.
                    BT_UmwandlungsprozentsatzInfo uInfo = BT_UmwandlungsprozentsatzInfo.Create(p);
                    if (uInfo == null)
                        return null;
                    return uInfo.Schluessel;
                case "ArbeitgeberProzentsatz":
                    BT_UmwandlungsprozentsatzInfo aInfo = BT_UmwandlungsprozentsatzInfo.Create(p);
                    if (aInfo == null)
                        return null;
                    return aInfo.Prozentwert;

            }
            return null;
        }
        #endregion GetWertVersicherungsschutz
        // -------------------------
        #region GetWertZuzahlung
        object GetWertZuzahlung(BT_ErfassungsfeldInfo efi)
        {
            BT_Produkt produkt = BavProdukt();
            switch (efi.Schluessel)
            {
                case "ZuzahlungJN":
                    // Yes exactly when at least one contribution of ArtID Zuzahlung exists,
                    // regardless of its amount or date.
                    if (produkt.Beitrag.Any(x => x.ArtID == BT_EnumBeitragErweitert.Zuzahlung))
                        return true;
                    return false;
                case "ZuzahlungsWert":
                    // Like the setters, the value and date keys read top-up index 0.
                    return BT_Zuzahlungen.GetZuzahlungswert(produkt, 0);
                case "ZuzahlungsTermin":
                    return BT_Zuzahlungen.GetZuzahlungstermin(produkt, 0);
            }
            return null;
        }
        #endregion GetWertZuzahlung        
        #endregion getWert ---- Aufbereitung für Oberfläche
        // ----------------------
        #region getAuswahlliste
        T ErsterEintrag<T>(List<BT_AuswahlEintrag<T>> _auswahlliste)
        {
            // A null or empty list gives default(T), e.g. null for string or 0 for int.
            if (_auswahlliste != null && _auswahlliste.Count > 0)
                return _auswahlliste[0].Schluessel;
            return default(T);
        }
        #endregion getAuswahlliste
        // ----------------------
        #region getVoreinstellung
        T GetWertVoreinstellung<T>(string _expanderSchluessel, string _efiSchluessel)
        {
            // The configured defaults are skipped outside the product BL, in the analysis
            // calculator, for Pensionsfonds and for series offers, and the standard value for the
            // field key is used instead.
            if (!IstProduktBl || IstAnalyseRechner ||
                Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds ||
                IstSerienangebotBAV == true)
                return (T)GetVoreinstellungStandardwert(_efiSchluessel);  // Für produkt.BAV (z.B. Beitragszusage)

            // A stored field whose type parameter differs from T gives null through the as cast
            // and also falls back to the standard value.
            BT_ErfassungsfeldInfo<T> info = VoreinstellungsInfos.GetEfi(_expanderSchluessel,_efiSchluessel) as BT_ErfassungsfeldInfo<T>;
            if (info == null)
                return (T)GetVoreinstellungStandardwert(_efiSchluessel);  // Für produkt.BAV (z.B. Beitragszusage)

            // Every path returns a value of T; the fallback's object must unbox or convert to T,
            // or the cast throws.
            return info.Wert;
        }
        #endregion getVoreinstellung
        // ------------------------------------------------------------------
        #endregion get
    }
}
