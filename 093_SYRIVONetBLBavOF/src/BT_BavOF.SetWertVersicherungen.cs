/*
 * Copies edited input fields from a grouped screen element into the BAV product data.
 * SetWertVersicherungen walks the child groups of a top-level expander and sends each group,
 * chosen by its key, to a matching setter; which keys are handled depends on IstProduktBl.
 * SetWertZusage handles the commitment fields. When a change to financing form, commitment type or
 * financing type moves the product from one state to another, it clears or re-defaults the data
 * that depended on the old state. Severance, company entry/exit and paid-contribution fields go on
 * to SetWertVervielfaeltigung, which writes them to the insured person or to the per-year list of
 * paid contributions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.BL.SteuerRechner;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;

namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Eigenschaften
        #endregion

        #region Methoden
        /// <summary>
        /// Weist den Wert unter Verwendung des Details dem Eingabeelement zu. Das Weiterleiten erfolgt an Sparte. So kann
        /// der Wert bei Bedarf in einem ausgelagertem Element gesetzt werden.
        /// </summary>
        /// <param name="_hauptExpander">Betreffender Datensatz für das Eingabeelement</param>
        public void SetWertVersicherungen(BT_ErfassungsfeldInfo _hauptExpander)
        {
            // A null expander, or one whose setter is flagged as not to be called, makes the whole
            // call a no-op.
            if (_hauptExpander != null && !_hauptExpander.IstSetterNichtAufrufen())
            {
                // Without IstProduktBl only three group keys are handled and hidden groups are
                // skipped. The other branch handles every unflagged group, including persons,
                // top-ups, BUZ, manual risk surcharges and output scope.
                if (!IstProduktBl)
                {
                    // Fetched once for all groups and passed by ref below, so
                    // setWertInUeberschussInvest can replace the product held in this local.
                    var BavProdukt = this.BavProdukt();

                    for (int i = 0; i < _hauptExpander.KindInfos.Count; i++)
                    {
                        // Children flagged Unsichtbar are ignored entirely, so hidden groups never
                        // write into the product.
                        if (!_hauptExpander.KindInfos[i].BesitztKennzeichen(BT_Kennzeichen.Unsichtbar))
                        {
                            switch (_hauptExpander.KindInfos[i].Schluessel)
                            {
                                case "GruppeZusage":
                                    _hauptExpander.KindInfos[i].KindInfos.ForEach(SetWertZusage);
                                    break;
                                case "GruppeVersicherungsSchutz":
                                    _hauptExpander.KindInfos[i].KindInfos.ForEach(SetWertVersicherungsschutz);
                                    break;
                                case "GruppeUeberschussbeteiligungInvestmentanlage":
                                    {
                                        // The cast yields null when no "Ueberschuss" child exists
                                        // or it is not a string field; in that case no error mark
                                        // is added.
                                        var portfolioart = _hauptExpander.KindInfos[i].KindInfos.FirstOrDefault(x => x.Schluessel == "Ueberschuss") as BT_ErfassungsfeldInfo<string>;
                                        // Any surplus choice other than the Investbonus key marks
                                        // the "Portfolioart" sibling with UnbewerteterFehler.
                                        if (portfolioart != null && portfolioart.Wert != BT_UeberschussInfo.Investbonus.Schluessel)
                                        {
                                            var investLaufzeit = _hauptExpander.KindInfos[i].KindInfos.FirstOrDefault(x => x.Schluessel == "Portfolioart") as BT_ErfassungsfeldInfo<string>;
                                            investLaufzeit?.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
                                        }
                                        var bL = BLLebenOF;
                                        if (bL != null)
                                        {
                                            foreach (BT_ErfassungsfeldInfo eFeld in _hauptExpander.KindInfos[i].KindInfos)
                                            {
                                                // Only children reporting an update are forwarded
                                                // here, unlike the IstProduktBl branch, where every
                                                // child is forwarded.
                                                if (eFeld.IstKindAktualisiert())
                                                {
                                                    bL.setWertInUeberschussInvest(eFeld, ref BavProdukt);
                                                }
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }
                else
                {
                    // Flagged groups are filtered out before the switch; keys without a case fall
                    // through with no effect.
                    foreach (BT_ErfassungsfeldInfo expander in _hauptExpander.KindInfos.Where(_info => !_info.IstSetterNichtAufrufen()))
                    {
                        // Re-fetched for each group, so a product replaced by ref in one group is
                        // not carried into the next iteration's local.
                        var BavProdukt = this.BavProdukt();
                        switch (expander.Schluessel)
                        {
                            case "GruppeVP1":
                                SetWertPersonen(expander);
                                break;
                            case "GruppeZusage":
                                expander.KindInfos.ForEach(SetWertZusage);
                                break;
                            case "GruppeVersicherungsSchutz":
                                expander.KindInfos.ForEach(SetWertVersicherungsschutz);
                                break;
                            case "GruppeUeberschussbeteiligungInvestmentanlage":
                            {
                                var Leben = BLLebenOF;
                                if (Leben != null)
                                {
                                    foreach (BT_ErfassungsfeldInfo eFeld in expander.KindInfos)
                                    {
                                        Leben.setWertInUeberschussInvest(eFeld, ref BavProdukt);
                                    }
                                }
                                break;
                            }
                            case "GruppeZuzahlungen":
                                expander.KindInfos.ForEach(SetWertZuzahlung);
                                break;
                            case "GruppeBuz":
                                expander.KindInfos.ForEach(SetWertBuz);
                                break;
                            case "GruppeManuellerRisikozuschlag":
                            {
                                foreach (BT_ErfassungsfeldInfo eFeld in expander.KindInfos)
                                {
                                    // Surcharge fields in the insured-person group apply to
                                    // VersichertePerson, those in the co-insured group to
                                    // MitVersichertePerson, and any other direct child defaults to
                                    // VersichertePerson.
                                    if (eFeld.Schluessel == "GruppeVersichertePerson")
                                    {
                                        foreach (BT_ErfassungsfeldInfo item in eFeld.KindInfos)
                                        {
                                            // The null-conditional call skips the surcharge when no
                                            // life screen logic is present.
                                            BLLebenOF?.SetEfisManuellerRisikozuschlag(item, BavProdukt, VersichertePerson);
                                        }
                                    }
                                    else if (eFeld.Schluessel == "GruppeMitversichertePerson")
                                    {
                                        foreach (BT_ErfassungsfeldInfo item in eFeld.KindInfos)
                                        {
                                            BLLebenOF?.SetEfisManuellerRisikozuschlag(item, BavProdukt, MitVersichertePerson);
                                        }
                                    }
                                    else
                                    {
                                        BLLebenOF?.SetEfisManuellerRisikozuschlag(eFeld, BavProdukt, VersichertePerson);
                                    }
                                }
                                break;
                            }
                            case "UmfangAusgabe":
                            {
                                foreach (BT_ErfassungsfeldInfo eFeld in expander.KindInfos)
                                {
                                    // Output-scope fields are written into Daten rather than into
                                    // the product.
                                    BLLebenOF?.SetWertAngebotObj(eFeld, Daten);
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets one commitment field. Null or setter-flagged fields are ignored; keys without a
        /// case or prefix match change nothing.
        /// </summary>
        internal void SetWertZusage(BT_ErfassungsfeldInfo efi)
        {
            if (efi != null && !efi.IstSetterNichtAufrufen())
            {
                var bavProdukt = this.BavProdukt();
                var verkaufsProdukt = this.VerkaufsProdukt;
                switch(efi.Schluessel)
                {
                    case "Finanzierungsform":
                        // Snapshots of the financing info taken before and after the update are
                        // compared, so SetBezugsrecht only runs when the form actually changed.
                        BT_FinanzierungInfo bevorFinanzierung = BT_FinanzierungInfo.Create(bavProdukt);
                        SetFinanzierungsForm(efi.WertText(), bavProdukt);
                        BT_FinanzierungInfo nachFinanzierung = BT_FinanzierungInfo.Create(bavProdukt);
                        if (bevorFinanzierung != nachFinanzierung)
                        {
                            SetBezugsrecht(bavProdukt);
                        }
                    break;
                    case "BezugsrechtAGBeitrag":
                        BT_WiderruflichInfo.FuelleBipro(efi.WertText(), VerkaufsProdukt, VersichertePerson);
                    break;
                    case "ZusageArt":
                        // The commitment kind is captured before FuelleBipro so the switch
                        // direction can be detected afterwards.
                        var blSzen = bavProdukt.HatLeistungszusage();
                        var blBeitrag = bavProdukt.HatBolz();
                        // Der Aufruf aktualisiert auch die Daten unter Produkt.BAV.Zusage
                        BT_ZusageArtInfo.FuelleBipro(efi.WertText(), bavProdukt);
                        // Tariff data is only re-initialised for Entgeltumwandlung; other paths
                        // keep their prepared data.
                        if(Durchfuehrungsweg != null && Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Entgeltumwandlung)
                        {
                            // Switching from a benefit commitment to Bolz sets the gross
                            // contribution as the default specification.
                            if(blSzen && bavProdukt.HatBolz()) 
                            {
                                BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, bavProdukt);
                                // Bekannte, vorbereitete, aber noch nicht angebotene Tarifierung reinitialisieren (Bug #27244)
                                if(bavProdukt.BAV.Zusage != null) {
                                    // This direction sets TarifOptimierung to null, while the
                                    // reverse switch below installs a fresh empty
                                    // BT_TarifOptimierung; both clear supply entries and prior
                                    // reinsurance.
                                    bavProdukt.BAV.Zusage.TarifOptimierung = null;
                                    bavProdukt.BAV.Zusage.Versorgung.Clear();
                                    bavProdukt.BAV.Zusage.LoescheBisherigeRueckdeckung();
                                }
                            }
                            else if(blBeitrag && bavProdukt.HatLeistungszusage() && bavProdukt.BAV.Zusage != null)
                            {
                                // Bekannte, vorbereitete, aber noch nicht angebotene Tarifierung reinitialisieren (Bug #27244)
                                bavProdukt.BAV.Zusage.TarifOptimierung = new BT_TarifOptimierung();
                                bavProdukt.BAV.Zusage.Versorgung.Clear();
                                bavProdukt.BAV.Zusage.LoescheBisherigeRueckdeckung();
                            }
                        }
                    break;
                    case "Finanzierungsart":
                        string text = efi.WertText();
                        // Whether multiplication applied before the update decides which of the
                        // two transitions below applies; no change in the flag leaves the data
                        // untouched.
                        var eigenbeitraegeAlt = bavProdukt.IstVervielfaeltigung();
                        // Der Aufruf aktualisiert auch die Daten unter Produkt.BAV.Vervielfaeltigungsinfo
                        BT_ZahlweiseFinanzierungsartInfo.FuelleBipro(text, bavProdukt);
                        var eigenbeitraegeNeu = bavProdukt.IstVervielfaeltigung();
                        if(!eigenbeitraegeAlt && eigenbeitraegeNeu) 
                        {
                            // Turning multiplication on sets the maximum multiplication amount as
                            // default and clears the main insurance's dynamic increases.
                            BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.MaxVervielfaeltigunsbetrag, bavProdukt);
                            bavProdukt.GetHauptVersicherung().Dynamik.Clear();
                        }
                        else if(eigenbeitraegeAlt && !eigenbeitraegeNeu)
                        {
                            // Turning it off removes its default type, all recorded paid
                            // contributions and the severance.
                            bavProdukt.BAV.VorgabeArtVervielfaeltigung = null;
                            bavProdukt.BAV.GeleisteterBavBeitrag.Clear();
                            VersichertePerson.SetAbfindung(null);
                        }
                    break;
                    case "AnspruchAN":
                        BT_VerfallbarkeitInfo.FuelleBipro(efi.WertText(), verkaufsProdukt);
                    break;
                    default:
                        // These three keys have no case of their own and are handed to
                        // SetWertVervielfaeltigung.
                        if (efi.Schluessel == "Abfindung" || efi.Schluessel == "BetriebsEintritt" ||
                            efi.Schluessel == "BetriebsAustritt")
                        {
                            SetWertVervielfaeltigung(efi);
                        }

                        break;
                }
                // Per-year contribution keys carry a numeric suffix, so they are matched by
                // substring after the switch; they reach the default branch without matching its
                // condition, so each is handled once.
                if (efi.Schluessel.Contains("GeleisteterBeitragBav"))
                {
                    SetWertVervielfaeltigung(efi);
                }
            }
        }

        /// <summary>
        /// Writes severance, company entry/exit, or one paid contribution for a year. The caller
        /// has already done the null and setter-flag checks.
        /// </summary>
        private void SetWertVervielfaeltigung(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "Abfindung":
                    VersichertePerson.SetAbfindung(efi.WertDezimal());
                    break;
                case "BetriebsEintritt":
                case "BetriebsAustritt":
                    // Entry and exit dates are stored on the customer as person, not on the
                    // product.
                    SetWertPersonObj(efi, KundeAlsPerson);
                    break;
                default:
                    if (efi.Schluessel.Contains("GeleisteterBeitragBav"))
                    {
                        // The prefix length is stripped and the rest parsed as a year offset;
                        // "GeleisteterBeitragBav3" gives 3. A non-numeric suffix leaves the list
                        // unchanged.
                        if (int.TryParse(efi.Schluessel.Remove(0, "GeleisteterBeitragBav".Count()), out int anz))
                        {
                            var bavProdukt = BavProdukt();

                            // An exit date must be set, or .Value throws. With offset 3 the entry
                            // belongs to the exit year minus 3.
                            var jahr = VersichertePerson.Betriebsaustritt.Value.Year - anz;
                            var lb = bavProdukt.BAV.GeleisteterBavBeitrag;
                            // The list is created on first use so the lookup and Add below always
                            // have a target.
                            if (lb == null)
                            {
                                bavProdukt.BAV.GeleisteterBavBeitrag = new BT_List<BT_GeleisteterBavBeitrag>();
                                lb = bavProdukt.BAV.GeleisteterBavBeitrag;
                            }
                            
                            // A contribution already stored for the year is overwritten, even with
                            // null. A new entry is only added when the field holds a value, so
                            // empty fields never create entries.
                            BT_GeleisteterBavBeitrag dto = lb.FirstOrDefault(x => x.Jahr == jahr);
                            if(dto != null)
                            {
                                dto.Betrag = efi.WertDezimal();
                            }
                            else if(efi.WertDezimal().HasValue)
                            {
                                lb.Add(new BT_GeleisteterBavBeitrag() { Jahr = jahr, Betrag = efi.WertDezimal() });
                            }
                        }
                    }
                break;
            }
        }
        #endregion
    }
}
