/*
 * Maps entry-field values, each identified by its Schluessel key, onto the outsourcing data model,
 * and reads some of them back. The covered areas are financing, balance-sheet-style TALDAZA,
 * insurance-style TALDAZA, RALDATOR reinsurance, past service and individual transfer. Each group
 * setter forwards every child field of an expander to a per-field setter, which switches on the
 * key and writes through Info helper classes or directly into the model. The setters share the
 * current transaction's additional transactions (TAA.WeitereTAAs). The financing setter creates or
 * clears the RALDATOR transaction, and the RALDATOR setter ignores its fields while that list is
 * empty, so the financing fields must be applied first. The getters return an Info object's
 * Schluessel, a stored value, or null.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    /// <summary>
    /// Stellt die (einfachen) Rechenfunktionen für ein BT_Auslagerung zur Verfügung
    /// </summary>
    public partial class BT_AuslagerungRechner : BT_PensionszusageBasisOF
    {
        /// <summary>
        /// Writes financing fields of the outsourcing object by key. Keys not listed fall through
        /// the switch and are ignored.
        /// </summary>
        private void SetWertEfiFinanzierungLeistungsempfaenger(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "AuslagerungLeistungsempfaenger":
                    // Stores the chosen benefit recipient before the RALDATOR transaction is
                    // created or cleared below.
                    BT_FinanzierungTaldazaInfo.FuelleBiproLeistungsempfaenger(efi.WertText(), this.GetAuslagerung(false));
                    // Choosing "Keine" creates the RALDATOR transaction. Any other value clears the
                    // additional transactions, so SetWertEfiRueckdeckungRaldator ignores every RALDATOR
                    // field until "Keine" is chosen again.
                    if(efi.WertText() == BT_FinanzierungTaldazaInfo.Keine.Schluessel) 
                    {
                        this.LegeRaldatorTaaAn();
                    }
                    else 
                    {
                        this.TAA.WeitereTAAs.Clear();
                    }
                    break;
                case "ZusageArt":
                    BT_Auslagerung auslagerung = this.GetAuslagerung(false);
                    BT_Produkt prodZus = this.BavProdukt();
                    BT_Produkt prodRaldator = this.GetRaldatorProdukt();

                    // The commitment type goes to exactly one product. With an active pension fund
                    // it goes to the BAV product, otherwise to the RALDATOR product when RALDATOR
                    // outsourcing is set. The other product's Zusageform and WeitereZusageform are
                    // cleared so the two never disagree. If neither condition holds, nothing is
                    // written.
                    if (auslagerung != null && auslagerung.AuslagerungTaldaza != null && auslagerung.AuslagerungTaldaza != BT_ST_FinanzierungTaldaza.Keine)
                    {
                        BT_ZusageArtInfo.FuelleBipro(efi.WertText(), prodZus);
                        if (prodRaldator != null)
                        {
                            prodRaldator.BAV.WeitereZusageform = null;
                            prodRaldator.BAV.Zusageform = null;
                        }
                    }
                    else if (auslagerung != null && auslagerung.AuslagerungRaldator == true)
                    {
                        BT_ZusageArtInfo.FuelleBipro(efi.WertText(), prodRaldator);
                        prodZus.BAV.WeitereZusageform = null;
                        prodZus.BAV.Zusageform = null;
                    }
                    break;
                // The raw text is handed to BT_FinanzierungPastServiceInfo together with the
                // outsourcing object from GetAuslagerung(false).
                case "FinanzierungPastService":
                    string finanz = efi.WertText();
                    BT_Auslagerung ausl = this.GetAuslagerung(false);
                    BT_FinanzierungPastServiceInfo.FuelleBipro(finanz, ausl);
                    break;
                case "AlterVorgabe":
                    // WertDezimal can yield null, and that null is passed on unchanged as the
                    // past-service contribution.
                    decimal? dezPastBeitrag = efi.WertDezimal();                    
                    BT_FinanzierungPastServiceInfo.SetFinanzierungPastServiceBeitrag(this.GetAuslagerung(false), dezPastBeitrag);
                    break;
            }
        }
        /// <summary>
        /// Applies the children in KindInfos order, so a later field can override an earlier one.
        /// For example, TarifArt replaces the Ratenzahlung that an earlier VerteilungEinmalbeitrag
        /// filled.
        /// </summary>
        private void SetWertGruppeTaldazaBilanzfoermig(BT_ErfassungsfeldInfo expander)
        {
            foreach (BT_ErfassungsfeldInfo efi in expander.KindInfos)
            {
                    this.SetWertEfiTaldazaBilanzfoermig(efi);
            }
        }
        /// <summary>
        /// Writes one balance-sheet TALDAZA field. GetTaldazaBilanzfoermig(true) is called on every
        /// field, and the installment object is prepared before the key is examined.
        /// </summary>
        private void SetWertEfiTaldazaBilanzfoermig(BT_ErfassungsfeldInfo efi)
        {
            BT_TaldazaBilanzfoermig taldaza = this.GetTaldazaBilanzfoermig(true);
            // An installment object is only created when none exists and the life product's
            // desired payment mode is not single (Einmalig_6). With single payment and no earlier
            // installment object, ratenzahlung stays null and both installment fields below are
            // skipped.
            if (taldaza.Ratenzahlung == null && this.LebenProdukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
            {
                taldaza.Ratenzahlung = new BT_Ratenzahlung();
            }
            //wenn eine Ratenzahlung benötigt wird, wird es hier angelegt
            BT_Ratenzahlung ratenzahlung = taldaza.Ratenzahlung;
            switch (efi.Schluessel)
            {
                case "Abschlusskosten":
                    taldaza.Abschlusskosten = efi.WertDezimal();
                    break;
                case "Anlagestrategie":
                    BT_AnlagestrategieInfo.FuelleBiproTaldaza(efi.WertText(), this.GetAuslagerung(true));
                    break;
                // Stores the number of installments, and only when an installment object exists.
                case "VerteilungEinmalbeitrag":
                    if (ratenzahlung != null)
                    {
                        ratenzahlung.Anzahl = efi.WertZahl();
                    }
                    break;
                // Sets only the first installment amount. An empty Rate list gets it appended,
                // otherwise index 0 is overwritten and the other entries stay as they are. For
                // example, [] becomes [x], and [a, b] becomes [x, b].
                case "BetragRate1":
                    if (ratenzahlung != null)
                    {
                        if (ratenzahlung.Rate.Count == 0)
                        {
                            ratenzahlung.Rate.Add(efi.WertDezimal());
                        }
                        else
                        {
                            ratenzahlung.Rate[0] = efi.WertDezimal();
                        }
                    }
                    break;
                case "Betreuungskosten":
                    taldaza.Betreuungskosten = efi.WertDezimal();
                    break;
                case "KalkVersinzung":
                    taldaza.Kalkulationszins = efi.WertDezimal();
                    break;

                // The valuation text is applied to the whole TALDAZA object by BT_BewertungInfo.
                case "Bewertung":
                    BT_BewertungInfo.FuelleBipro(efi.WertText(), taldaza);
                    break;
                case "AnrechenbarerWert":
                    // The reinsurance object is passed as it is, and it stays null until
                    // BeruecksichtigungJaNein has been set to true.
                    BT_Rueckdeckungsversicherung rueck = taldaza.Rueckdeckungsversicherung;
                    BT_AnrechenbarerWertInfo.FuelleBipro(efi.WertText(), rueck);
                    break;
                // True creates the reinsurance object with an empty history entry, but only if
                // none exists, so its data is kept. False or null removes the object together with
                // the insurer, contract number, amount, date, rate and costs.
                case "BeruecksichtigungJaNein":
                    if (efi.WertBool() == true)
                    {
                        if (taldaza.Rueckdeckungsversicherung == null)
                        {
                            taldaza.Rueckdeckungsversicherung = new BT_Rueckdeckungsversicherung() { VerlaufsEintrag = new BT_VerlaufsEintrag() };
                        }
                    }
                    else
                    {
                        taldaza.Rueckdeckungsversicherung = null;
                    }
                    break;
                case "Versicherer":
                    // All reinsurance detail fields below are ignored while no reinsurance object
                    // exists. Their nested objects are created on first use.
                    BT_Rueckdeckungsversicherung r = taldaza.Rueckdeckungsversicherung;
                    if (r != null)
                    {
                        if (r.Versicherungsunternehmen == null)
                        {
                            r.Versicherungsunternehmen = new BT_Versicherungsunternehmen();
                        }
                        r.Versicherungsunternehmen.Name = efi.WertText();
                    }
                    break;
                case "Vsnr":
                    BT_Rueckdeckungsversicherung rVnr = taldaza.Rueckdeckungsversicherung;
                    if (rVnr != null)
                    {
                        if (rVnr.Vertragsnummer == null)
                        {
                            rVnr.Vertragsnummer = new BT_Vertragsnummer();
                        }
                        rVnr.Vertragsnummer.Versicherungsscheinnummer = efi.WertText();
                    }
                    break;
                case "BetragRdv":
                    // BetragRdv and StandRdv write to the same VerlaufsEintrag, so the amount and
                    // the date describe one history entry.
                    BT_Rueckdeckungsversicherung rVl = taldaza.Rueckdeckungsversicherung;
                    if (rVl != null)
                    {
                        if (rVl.VerlaufsEintrag == null)
                        {
                            rVl.VerlaufsEintrag = new BT_VerlaufsEintrag();
                        }
                        rVl.VerlaufsEintrag.Betrag = efi.WertDezimal();
                    }
                    break;

                case "StandRdv":
                    BT_Rueckdeckungsversicherung rTerm = taldaza.Rueckdeckungsversicherung;
                    if (rTerm != null)
                    {
                        if (rTerm.VerlaufsEintrag == null)
                        {
                            rTerm.VerlaufsEintrag = new BT_VerlaufsEintrag();
                        }
                        rTerm.VerlaufsEintrag.Termin_DateTime = efi.WertDatum();
                    }
                    break;
                // Sets the reinsurance's own calculation rate, which is separate from the TALDAZA
                // Kalkulationszins above.
                case "ZinsRdv":
                    BT_Rueckdeckungsversicherung rZins = taldaza.Rueckdeckungsversicherung;
                    if (rZins != null)
                    {
                        rZins.Kalkulationszins = efi.WertDezimal();
                    }
                    break;
                case "AbschlusskostenRdv":
                    BT_Rueckdeckungsversicherung rKos = taldaza.Rueckdeckungsversicherung;
                    if (rKos != null)
                    {
                        rKos.Abschlusskosten = efi.WertDezimal();
                    }
                    break;
                // The installment specification type is written onto the TALDAZA object as a
                // whole.
                case "RatenVorgabeArt":
                    BT_RatenVorgabeArtInfo.FuelleBipro(efi.WertText(), taldaza);
                    break;
                case "TarifArt":
                    // Turns the entered text into a payment mode and stores it as the BAV
                    // product's desired mode. When no mode matches, null is stored.
                    BT_Elementarprodukt elem = this.BavElementarProdukt();
                    BT_ZahlweiseInfo zahlw = BT_ZahlweiseInfo.Create(efi.WertText());
                    BT_Produkt prod = this.BavProdukt();
                    prod.SetGewuenschteZahlungsweise(zahlw != null ? zahlw.Zahlweise : null);
                    if (zahlw != null)
                    {
                        // Single payment drops the installment object. Any other mode replaces it
                        // with a fresh one, losing its count and amounts, and sets the elementary
                        // product's tariff to the fixed TALDAZARxx02L value.
                        if (zahlw.Zahlweise == BT_ST_Zahlungsweise.Einmalig_6)
                        {
                            taldaza.Ratenzahlung = null;
                        }
                        else
                        {
                            //Ratenzahlung setzen
                            taldaza.Ratenzahlung = new BT_Ratenzahlung();
                            BT_TarifTaldazaBilanzInfo.FuelleBipro(BT_TarifTaldazaBilanzInfo.TALDAZARxx02L, elem);
                        }
                    }
                    break;
                // The tariff variant goes to the BAV elementary product, which is the same target
                // that TarifArt forces to TALDAZARxx02L.
                case "TarifAuspraegung":
                    BT_TarifTaldazaBilanzInfo.FuelleBipro(efi.WertText(), this.BavElementarProdukt());
                    break;
                case "TarifStufe":
                    BT_TarifstufeInfo.FuelleBipro(efi.WertText(), this.BavProdukt());
                    break;
                // Stores the entered decimal as the partial payment of the initial contribution.
                case "Teilzahlung":
                    taldaza.TeilzahlungEinloesebeitrag = efi.WertDezimal();
                    break;
            }
        }
        /// <summary>
        /// Same forwarding pattern as the balance-sheet group, applied to insurance-style TALDAZA
        /// fields.
        /// </summary>
        private void SetWertGruppeTaldazaVersicherungsfoermig(BT_ErfassungsfeldInfo expander)
        {
            foreach (BT_ErfassungsfeldInfo efi in expander.KindInfos)
            {
                    this.SetWertEfiTaldazaVersicherungsfoermig(efi);
            }
        }

        /// <summary>
        /// Writes one insurance-style TALDAZA field into the BAV product. It returns at once for
        /// fields for which IstSetterNichtAufrufen holds.
        /// </summary>
        private void SetWertEfiTaldazaVersicherungsfoermig(BT_ErfassungsfeldInfo efi)
        {
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(efi))
            {
                return;
            }
            BT_Produkt prod = this.BavProdukt();
            // The main insurance may be null. The strategy branch checks for that before clearing
            // fund data.
            BT_Elementarprodukt elemProd = prod.GetHauptVersicherung();
            switch (efi.Schluessel)
            {
                case "Anlagestrategie":
                    // The returned strategy selects the surplus use of the main insurance:
                    // Garantie gives Barwertauszahlung, Mindestverzinsung gives Kapitalbonus, and
                    // Wertpapiergebundene_Anlage gives Investbonus. A null result changes nothing,
                    // and any other strategy throws NotImplementedException.
                    switch (BT_AnlagestrategieInfo.FuelleBiproTaldaza(efi.WertText(), this.GetAuslagerung(true)))
                    {
                        case null:
                            break;
                        case BT_ST_Anlagestrategie.Garantie:
                            BT_UeberschussInfo.FuelleBipro(BT_UeberschussInfo.Barwertauszahlung, elemProd);
                            break;
                        case BT_ST_Anlagestrategie.Mindestverzinsung:
                            BT_UeberschussInfo.FuelleBipro(BT_UeberschussInfo.Kapitalbonus, elemProd);
                            break;
                        case BT_ST_Anlagestrategie.Wertpapiergebundene_Anlage:
                            BT_UeberschussInfo.FuelleBipro(BT_UeberschussInfo.Investbonus, elemProd);
                            break;
                        default:
                            throw new NotImplementedException("Der Setter für diese Anlagestrategie des TALDAZA ist noch nicht implementiert.");
                    }
                    // Unless the surplus use before benefit is Investmentanlage_12, the fund
                    // portfolio and the projection rate are removed, so fund data only remains
                    // with investment surplus use.
                    if (elemProd != null && elemProd.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                    {
                        elemProd.FondsPortfolio = null;
                        elemProd.Hochrechnungszins = null;
                    }
                    break;
                case "BeitragDauer":
                    // The order matters: end age, expiry and start are set first, then the
                    // duration is derived from the end age, and only then is the entered
                    // contribution duration applied.
                    this.SetEndalterAblaufdatumBeginndatum(prod); //benötigt bei Setzter
                    this.DauerAusEndalterSetzen(prod);
                    this.SetBeitragDauer(efi.WertZahl(), null, prod);
                    break;
                // Rentengarantiezeit and BeitragDauerJaNein both go to SetWertVersicherungsschutz
                // with the field itself.
                case "Rentengarantiezeit":
                    this.SetWertVersicherungsschutz(efi);
                    break;
                case "TarifArt":
                    BT_TarifArtInfo.FuelleBipro(efi.WertText(), prod);
                    break;
                case "TarifAuspraegung":
                    BT_TarifAuspraegungInfo.FuelleBipro(efi.WertText(), prod, null);
                    break;
                case "TarifStufe":
                    BT_TarifstufeInfo.FuelleBipro(efi.WertText(), prod);
                    break;
                case "BeitragDauerJaNein":
                    this.SetWertVersicherungsschutz(efi);
                    break;
                case "Zahlweise":
                    // The product is passed by reference together with VerkaufsProdukt, so the
                    // callee may replace the local prod.
                    BT_ZahlweiseInfo.FuelleBipro(efi.WertText(), ref prod,this.VerkaufsProdukt);
                    break;
                default:
                    // Every key not listed above is treated as a surplus or investment setting of
                    // the BAV product.
                    BLLebenOF.setWertInUeberschussInvest(efi, ref prod);
                    break;
            }
        }
        /// <summary>
        /// Forwards each child to the RALDATOR setter, which does nothing while no additional
        /// transaction exists.
        /// </summary>
        private void SetWertGruppeRueckdeckungRaldator(BT_ErfassungsfeldInfo expander)
        {
            foreach (BT_ErfassungsfeldInfo efi in expander.KindInfos)
            {
                    this.SetWertEfiRueckdeckungRaldator(efi);
            }
        }
        private void SetWertEfiRueckdeckungRaldator(BT_ErfassungsfeldInfo efi)
        {
            // Without an additional RALDATOR transaction there is no RALDATOR product to write to, so every
            // RALDATOR reinsurance field is ignored.
            if (this.TAA.WeitereTAAs.Count == 0)
            {
                return;
            }
            // All RALDATOR keys below write to this product, not to the BAV product.
            BT_Produkt prod = this.GetRaldatorProdukt();
            switch (efi.Schluessel)
            {                
                case "Anlagestrategie":
                    // Sicherheit and Balance select Beitragsabzug as surplus use. Any other text,
                    // including null or unknown values, selects Kapitalbonus.
                    BT_Elementarprodukt elemProd = prod.GetHauptVersicherung();
                    BT_Auslagerung ausl = this.GetAuslagerung(true);
                    string s = efi.WertText();
                    BT_AnlagestrategieInfo.FuelleBiproRaldator(s, ausl);
                    if (s == BT_AnlagestrategieInfo.Sicherheit.Schluessel || s == BT_AnlagestrategieInfo.Balance.Schluessel)
                    {
                        
                        BT_UeberschussInfo.FuelleBipro(BT_UeberschussInfo.Beitragsabzug, elemProd);
                    }
                    else
                    {
                        BT_UeberschussInfo.FuelleBipro(BT_UeberschussInfo.Kapitalbonus, elemProd);
                    }
                    break;
                case "Rentengarantiezeit":
                case "Zahlweise":
                case "HinterbliebenenRenteWert":
                case "HinterbliebenenRenteArt":
                    // These keys are delegated to a calculator for the first additional
                    // transaction, which holds the RALDATOR contract.
                    BT_Geschaeftsvorgang taa = this.TAA.WeitereTAAs.FirstOrDefault();
                    if (taa != null)
                        this.CreateRaldatorOf(taa).SetWertVersicherungsschutz(efi);
                    break;
                // TarifArt, TarifAuspraegung and TarifStufe use the same Info classes as the
                // insurance-style TALDAZA setter, but target the RALDATOR product.
                case "TarifArt":
                    BT_TarifArtInfo.FuelleBipro(efi.WertText(), prod);
                    break;
                case "TarifAuspraegung":
                    // After the tariff variant is applied, a main insurance that starts
                    // immediately gets a zero-year duration on both the product and the main
                    // insurance. Expiry and end age are then recomputed from that zero duration,
                    // in that order.
                    BT_TarifAuspraegungInfo.FuelleBipro(efi.WertText(), prod, null);
                    BT_Elementarprodukt hauptproRaldator = prod.GetHauptVersicherung();
                    if (hauptproRaldator != null && hauptproRaldator.IstSofortbeginnend())
                    {
                        prod.Dauer = new BT_Dauer() { LaufzeitJahre = 0 };
                        hauptproRaldator.Dauer = new BT_Dauer() { LaufzeitJahre = 0 };
                        BT_LebenBasis.AblaufAusDauerSetzen(prod, this.PartnerListe);
                        this.EndalterAusDauerSetzen(prod);
                    }
                    break;
                case "TarifStufe":
                    BT_TarifstufeInfo.FuelleBipro(efi.WertText(), prod);
                    break;
                default:
                    // Remaining keys are written as surplus or investment settings of the RALDATOR
                    // product through a BAV calculator bound to the RALDATOR transaction.
                    BT_Geschaeftsvorgang taaZusage = this.TAA.WeitereTAAs.FirstOrDefault();
                    // A new calculator is built for each field and bound to the first additional
                    // transaction. IstAuslagerung is set before the setter is called on it.
                    if (taaZusage != null)
                    {
                        BT_BavOF bavOF = new BT_BavOF(taaZusage);
                        bavOF.IstAuslagerung = true; // ist notwendig da die getter und setter unterschiede haben.
                        bavOF.BLLebenOF.setWertInUeberschussInvest(efi, ref prod);
                    }
                    break;
            }
        }
        /// <summary>
        /// Reads past-service values for display. It returns null when no past-service object
        /// exists, including for keys read from the outsourcing object or the commitment.
        /// </summary>
        private object GetWertEfiPastService(BT_ErfassungsfeldInfo efi)
        {
            BT_PastService pastService = this.GetPastService(false);

            if (pastService == null)
            {
                return null;
            }

            switch (efi.Schluessel)
            {
                case "AnwartschaftPer":
                    return pastService.AnwartschaftPer_DateTime;

                case "Verfahren":
                    // Enumerated values are returned as the Schluessel of their Info object, or
                    // null when Create finds no match.
                    BT_VerfahrenInfo verf = BT_VerfahrenInfo.Create(pastService);
                    return verf != null ? verf.Schluessel : null;

                case "BerechnungsmethodePastService":
                    BT_BerechnungsmethodeInfo bpPastService = BT_BerechnungsmethodeInfo.Create(pastService);
                    return bpPastService != null ? bpPastService.Schluessel : null;

                case "Uebertragungsvariante":
                    // Reads from the outsourcing object rather than from the past-service object,
                    // but is still only reached when past service exists.
                    BT_UebertragungsvarianteInfo bu = BT_UebertragungsvarianteInfo.Create(this.GetAuslagerung(false));
                    return bu != null ? bu.Schluessel : null;

                case "KuerzungBeiAusscheiden":
                    // A missing commitment yields null instead of a reduction key.
                    BT_Zusage z = this.GetZusage(false);
                    BT_KuerzungZusageInfo kCreate = z != null ? BT_KuerzungZusageInfo.Create(z.KuerzungBeiAusscheiden) : null;
                    return kCreate != null ? kCreate.Schluessel : null;
            }

            // Only keys not matched by the switch reach this prefix check. Any key starting with
            // MtlRente is answered by GetMonatlicheRente, and all others return null.
            if (efi.Schluessel.StartsWith("MtlRente"))
            {
                return this.GetMonatlicheRente(efi);
            }

            return null;
        }

        /// <summary>
        /// Returns the Schluessel for one transfer category of a BT_Uebertragung. Null or any other
        /// object type yields null.
        /// </summary>
        private object GetWertGruppeUebertragungIndividuell(BT_ErfassungsfeldInfo efi, object uebertragungObjekt)
        {
            BT_Uebertragung uebertragung = uebertragungObjekt as BT_Uebertragung;

            if (uebertragung == null)
            {
                return null;
            }

            // The status stays null when the chosen category is unset, and is still passed to
            // Create below.
            BT_ST_Uebertragung? uebertragungStatus = null;
            switch (efi.Schluessel)
            {
                case "UebertragungIndividuellAlter":
                    uebertragungStatus = uebertragung.Alter;
                    break;

                case "UebertragungIndividuellInvaliden":
                    uebertragungStatus = uebertragung.Invaliden;
                    break;

                case "UebertragungIndividuellWitwen":
                    uebertragungStatus = uebertragung.Witwen;
                    break;

                // Keys other than the three categories return null without calling Create.
                default:
                    return null;
            }

            // The status, which may be null, is converted to an Info object, and that object's key
            // is returned, or null when there is none.
            BT_UebertragungIndividuellInfo uebertragungInfo = BT_UebertragungIndividuellInfo.Create(uebertragungStatus);
            return uebertragungInfo != null ? uebertragungInfo.Schluessel : null;
        }
    }
}
