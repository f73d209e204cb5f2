/*
 * Builds the print blocks for the bAV analysis sections 14_Z22 to 14_Z24 and the text values for
 * 14_Z25 and the calculation interest rate. The block methods pick one report variant from the
 * product's outsourcing data, the kind of provision and status checks. Each block gets a variant
 * number, a spacing and a list of named variable values, mostly amounts formatted as "N2" plus "
 * EUR". Each finished block is appended to the shared m_variantenListe, so the blocks appear in
 * the order the methods are called. LiefereVariableBT014_Z25 and LiefereKalkulationszins only
 * return strings and add no block.
 */
namespace SYRIVO.Net.BL.BavDruck
{
    #region using
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisDruck;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.LebenDruck;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Vertrag;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    #endregion //using

    /// <summary>
    /// Business Logik des Bavanalyse-Bausteine FÜR BERATUNGSPROTOKOLL und ANGEBOTSZUSAMMENFASSUNG
    /// </summary>
    /// <date>22.02.2013</date>
    public partial class BT_BavDruck : BT_BavBasis
    {
        #region Baustein-Methoden

        #region BT014_Z22 Leistungen

        /// <summary>
        /// Erstellung der Leistungsbausteine
        /// </summary>
        /// <param name="_prod">Das Produkt</param>
        /// <param name="_raldator">Die RALDATOR</param>
        /// <param name="_art">Die Versorgungsart</param>
        /// <param name="_anhaengen">Abfrage ob der nächste Baustein angehängt werden soll</param>
        public void LiefereVariableBT014_Z22(BT_Produkt _prod, BT_Produkt _raldator, BT_ST_Versorgungsart _art, bool _anhaengen)
        {
            // _baust stays null unless one of the variant branches below matches, and a null block
            // means nothing is added to m_variantenListe.
            BT_DruckInfo _baust = null;
            // Holds the product's outsourcing data, which every transfer check below reads.
            BT_Auslagerung _bavTS = null;

            // The nested checks take Auslagerung only when BAV, Zusage and Auslagerung are all
            // present. Otherwise _bavTS stays null, none of the three provision branches runs, and
            // the method adds nothing.
            if (_prod.BAV != null)
                if (_prod.BAV.Zusage != null)
                    if (_prod.BAV.Zusage.Auslagerung != null)
                    _bavTS = _prod.BAV.Zusage.Auslagerung;

            // The three branches are exclusive by _art, and each needs outsourcing data. A
            // Versorgungsart other than Alter, Berufsunfaehigkeit or Tod produces no block.
            if (_art == BT_ST_Versorgungsart.Alter && _bavTS != null)
            {
                // Both TALDAZA and RALDATOR outsourcing are wanted and both old-age transfers exist, so a
                // combined block is chosen. Whether the RALDATOR has a Bolz decides between 14_Z22.7
                // and 14_Z22.6.
                if (_prod.IstTaldazaAuslagerungGewuenscht() == true && _prod.IstRaldatorAuslagerungGewuenscht() == true
                    && _bavTS.HatUebertragungFsAlterRaldator() == true && _bavTS.HatUebertragungPsAlterTaldaza() == true)
                {
                    if (_raldator.HatBolz() == true)
                    {
                        _baust = new BT_DruckInfo("14_Z22.7");
                        _baust.VariantenNrInReport = 5106;
                        _baust.Abstand = BT_BausteinAbstand.Klein;
                    }
                    else
                    {
                        _baust = new BT_DruckInfo("14_Z22.6");
                        _baust.VariantenNrInReport = 5105;
                        _baust.Abstand = BT_BausteinAbstand.Klein;
                    }
                }
                else if (_prod.IstRaldatorAuslagerungGewuenscht() == true && _raldator.HatBolz() == true)
                {
                    // This is reached when the combined condition fails, for example because
                    // TALDAZA is not wanted or a transfer is missing. Here only the RALDATOR wish
                    // and its Bolz are checked, with no old-age transfer test.
                    _baust = new BT_DruckInfo("14_Z22.2");
                    _baust.VariantenNrInReport = 5101;
                    _baust.Abstand = BT_BausteinAbstand.Klein;
                }
                else if (_prod.IstTaldazaAuslagerungGewuenscht() == true && _bavTS.HatUebertragungPsAlterTaldaza() == true)
                {
                    // A TALDAZA-only case with a past-service old-age transfer gets the
                    // single-path block 14_Z22.1 (variant 5100).
                    _baust = new BT_DruckInfo("14_Z22.1");
                    _baust.VariantenNrInReport = 5100;
                    _baust.Abstand = BT_BausteinAbstand.Klein;
                }
                else if (_prod.IstRaldatorAuslagerungGewuenscht() == true)
                {
                    // This is reached when RALDATOR is wanted without a Bolz, because the Bolz
                    // case was caught above. It gets the same block and variant 5100 as the
                    // TALDAZA-only case, so both use one report text.
                    _baust = new BT_DruckInfo("14_Z22.1");
                    _baust.VariantenNrInReport = 5100;
                    _baust.Abstand = BT_BausteinAbstand.Klein;
                }
                // _baust is still null only when neither outsourcing is wanted, and then no
                // variables and no block are produced.
                if (_baust != null)
                {
                    // LeistAlterTALDAZA is filled whenever a block exists, including the RALDATOR-only
                    // variants, so the report can always resolve the variable. N2 gives two
                    // decimals with the current culture's separators, e.g. 1234.5 becomes
                    // "1.234,50" under a German culture.
                    _baust.VariablenListe.Add(new BT_DruckVarWert("LeistAlterTALDAZA", base.GetMtlAltersrenteTaldaza(_prod).ToString("N2") + " EUR"));

                    if (_raldator != null)
                    {
                        // The RALDATOR values are added only when a RALDATOR product was passed.
                        // The guaranteed amount is appended as GarantierteRenteMtl returns it,
                        // without the "N2" format used for the other amounts.
                        _baust.VariablenListe.Add(new BT_DruckVarWert("LeistAlterRALDATOR", base.GetMtlAltersrenteRaldator(_raldator).ToString("N2") + " EUR"));
                        _baust.VariablenListe.Add(new BT_DruckVarWert("LeistAlterRALDATORGar", base.GarantierteRenteMtl(_raldator) + " EUR"));
                    }

                    // The generic LeistAlter shows the TALDAZA pension when TALDAZA outsourcing is wanted,
                    // otherwise the RALDATOR pension.
                    if (_prod.IstTaldazaAuslagerungGewuenscht() == true)
                        _baust.VariablenListe.Add(new BT_DruckVarWert("LeistAlter", base.GetMtlAltersrenteTaldaza(_prod).ToString("N2") + " EUR"));
                    else
                        _baust.VariablenListe.Add(new BT_DruckVarWert("LeistAlter", base.GetMtlAltersrenteRaldator(_raldator).ToString("N2") + " EUR"));

                    // The caller's flag decides whether the block joins the previous group. The
                    // block is then appended to the shared list after all its variables are set.
                    _baust.AnGruppeAnhaengen = _anhaengen;
                    m_variantenListe.Add(_baust);
                }
            }
            else if (_art == BT_ST_Versorgungsart.Berufsunfaehigkeit && _bavTS != null)
            {
                // A disability block is only considered if at least one matching transfer exists.
                // For TALDAZA this is the past-service transfer; for RALDATOR either the future- or the
                // past-service transfer is enough.
                if ((_prod.IstTaldazaAuslagerungGewuenscht() == true && _bavTS.HatUebertragungPsInvalidenTaldaza() == true) ||
                    (_prod.IstRaldatorAuslagerungGewuenscht() == true && (_bavTS.HatUebertragungFsInvalidenRaldator() == true || _bavTS.HatUebertragungPsInvalidenRaldator() == true)))
                {
                    // Both wishes lead to the combined block 14_Z22.8 without a Bolz check, unlike
                    // the old-age and survivor cases. The outer condition needs at least one wish,
                    // so inside it one of the three branches always sets _baust.
                    if (_prod.IstTaldazaAuslagerungGewuenscht() == true && _prod.IstRaldatorAuslagerungGewuenscht() == true)
                    {
                        _baust = new BT_DruckInfo("14_Z22.8");
                        _baust.VariantenNrInReport = 5107;
                        _baust.Abstand = BT_BausteinAbstand.Klein;
                    }
                    else if (_prod.IstTaldazaAuslagerungGewuenscht() == true && _bavTS.HatUebertragungPsInvalidenTaldaza() == true)
                    {
                        // Only TALDAZA is wanted here, and the outer condition has already
                        // required its past-service disability transfer.
                        _baust = new BT_DruckInfo("14_Z22.3");
                        _baust.VariantenNrInReport = 5102;
                        _baust.Abstand = BT_BausteinAbstand.Klein;
                    }
                    else if (_prod.IstRaldatorAuslagerungGewuenscht() == true)
                    {
                        // Only RALDATOR is wanted here, and it shares block 14_Z22.3 and variant
                        // 5102 with the TALDAZA-only case. The outer condition guarantees a
                        // future- or past-service RALDATOR disability transfer.
                        _baust = new BT_DruckInfo("14_Z22.3");
                        _baust.VariantenNrInReport = 5102;
                        _baust.Abstand = BT_BausteinAbstand.Klein;
                    }
                    if (_baust != null)
                    {
                        // With both values available, the block gets separate TALDAZA and RALDATOR
                        // variables. Otherwise only the generic LeistBu is set, preferring the RALDATOR
                        // value when an RALDATOR exists.
                        if (_prod.IstTaldazaAuslagerungGewuenscht() == true && _raldator != null)
                        {
                            // Both amounts use the same "N2" plus " EUR" format, so the report
                            // shows them side by side with matching decimals.
                            _baust.VariablenListe.Add(new BT_DruckVarWert("LeistBuTALDAZA", base.GetMtlBuRenteTaldaza(_prod).ToString("N2") + " EUR"));
                            _baust.VariablenListe.Add(new BT_DruckVarWert("LeistBuRALDATOR", base.GetMtlBuRenteRaldator(_raldator).ToString("N2") + " EUR"));
                        }
                        else if (_raldator != null)
                            _baust.VariablenListe.Add(new BT_DruckVarWert("LeistBu", base.GetMtlBuRenteRaldator(_raldator).ToString("N2") + " EUR"));
                        else
                            _baust.VariablenListe.Add(new BT_DruckVarWert("LeistBu", base.GetMtlBuRenteTaldaza(_prod).ToString("N2") + " EUR"));

                        // The append flag and list handling match the old-age branch.
                        _baust.AnGruppeAnhaengen = _anhaengen;
                        m_variantenListe.Add(_baust);
                    }
                }
            }
            else if (_art == BT_ST_Versorgungsart.Tod && _bavTS != null)
            {
                // The combined survivor block needs both outsourcings plus both widow transfers:
                // past service for TALDAZA and future service for RALDATOR. The RALDATOR's Bolz chooses
                // 14_Z22.10 or 14_Z22.9.
                if (_prod.IstTaldazaAuslagerungGewuenscht() == true && _prod.IstRaldatorAuslagerungGewuenscht() == true
                    && _bavTS.HatUebertragungPsWitwenTaldaza() == true && _bavTS.HatUebertragungFsWitwenRaldator() == true)
                {
                    if (_raldator.HatBolz() == true)
                    {
                        _baust = new BT_DruckInfo("14_Z22.10");
                        _baust.VariantenNrInReport = 5109;
                        _baust.Abstand = BT_BausteinAbstand.Klein;
                    }
                    else
                    {
                        _baust = new BT_DruckInfo("14_Z22.9");
                        _baust.VariantenNrInReport = 5108;
                        _baust.Abstand = BT_BausteinAbstand.Klein;
                    }
                }
                else if (_prod.IstRaldatorAuslagerungGewuenscht() == true && _raldator != null && _raldator.HatBolz() == true 
                    && _bavTS.HatUebertragungPsWitwenRaldator() == true)
                {
                    // The fallback RALDATOR block needs a Bolz and a past-service widow transfer.
                    // Unlike the combined check above, this condition tests _raldator for null
                    // before calling HatBolz.
                    _baust = new BT_DruckInfo("14_Z22.5");
                    _baust.VariantenNrInReport = 5104;
                    _baust.Abstand = BT_BausteinAbstand.Klein;
                }
                else if (_prod.IstTaldazaAuslagerungGewuenscht() == true && _bavTS.HatUebertragungPsWitwenTaldaza() == true)
                {
                    // TALDAZA with a past-service widow transfer gets 14_Z22.4 (variant 5103).
                    _baust = new BT_DruckInfo("14_Z22.4");
                    _baust.VariantenNrInReport = 5103;
                    _baust.Abstand = BT_BausteinAbstand.Klein;
                }
                else if (_prod.IstRaldatorAuslagerungGewuenscht() == true && _bavTS.HatUebertragungPsWitwenRaldator() == true)
                {
                    // RALDATOR without a Bolz but with a past-service widow transfer shares
                    // 14_Z22.4 and variant 5103 with the TALDAZA-only case.
                    _baust = new BT_DruckInfo("14_Z22.4");
                    _baust.VariantenNrInReport = 5103;
                    _baust.Abstand = BT_BausteinAbstand.Klein;
                }
                if (_baust != null)
                {
                    // LeistTodTALDAZA is always set once a block exists, as in the old-age case.
                    _baust.VariablenListe.Add(new BT_DruckVarWert("LeistTodTALDAZA", base.GetMtlHinterbliebenenrenteTaldaza(_prod).ToString("N2") + " EUR"));

                    if (_raldator != null)
                    {
                        // The survivor amounts for RALDATOR are only added when a RALDATOR product
                        // exists.
                        _baust.VariablenListe.Add(new BT_DruckVarWert("LeistTodRALDATOR", base.GetMtlHinterbliebenenrenteRaldator(_raldator).ToString("N2") + " EUR"));
                        // Unlike the old-age guaranteed value, the guaranteed survivor pension is
                        // formatted with "N2".
                        _baust.VariablenListe.Add(new BT_DruckVarWert("LeistTodRALDATORGar", base.GetMtlHinterbliebenenrenteRaldatorGarantiert(_raldator).ToString("N2") + " EUR"));
                    }

                    // The generic LeistTod takes the TALDAZA amount when TALDAZA outsourcing is wanted,
                    // otherwise the RALDATOR amount.
                    if (_prod.IstTaldazaAuslagerungGewuenscht() == true)
                        _baust.VariablenListe.Add(new BT_DruckVarWert("LeistTod", base.GetMtlHinterbliebenenrenteTaldaza(_prod).ToString("N2") + " EUR"));
                    else
                        _baust.VariablenListe.Add(new BT_DruckVarWert("LeistTod", base.GetMtlHinterbliebenenrenteRaldator(_raldator).ToString("N2") + " EUR"));

                    // The block is finished and appended with the caller's grouping flag, as in
                    // the other two branches.
                    _baust.AnGruppeAnhaengen = _anhaengen;
                    m_variantenListe.Add(_baust);
                }
            }
        }
        #endregion

        #region BT014_Z23 Leistung der Versorgungsberechtigten Personen
        /// <summary>
        /// Erstellung der Nummer des Versorgungsberechtigten
        /// </summary>
        /// <param name="_prod">Das Produkt</param>
        /// <param name="_art">Die Versorgungsart</param>
        /// <param name="_anhaengen">True wenn die Box bereits im gleichen Kontext angelegt ist. Bei der thematischen Trennung im Angerbotstext wichtig</param>
        public void LiefereVariableBT014_Z23(BT_Produkt _prod, BT_ST_Versorgungsart _art, Boolean _anhaengen = false)
        {
            // _var is set only by a matching status and provision pair, and without it nothing is
            // added.
            BT_DruckInfo _var = null;
            // The Zusage is needed for both the provision checks and the amounts, so the method
            // returns at once without it.
            BT_Zusage _zusage = null;

            // bav ist vorhanden, Zusage ist vorhanden
            if (_prod.BAV != null && _prod.BAV.Zusage != null)
                _zusage = _prod.BAV.Zusage;
            else
                return;

            #region Rentner || ausgeschieden
            // The retired-or-departed check comes first and does not look at outsourcing at all.
            // Only when it fails does the outsourcing branch below apply.
            if (_vp.HatStatusRentner() == true || _vp.IstAusgeschiedener() == true)
            {
                // Altersversorgung
                if (_art == BT_ST_Versorgungsart.Alter && _zusage.HatAltersversorgung() == true)
                {
                    // Variants 5130 to 5132 cover age, disability and survivor for this status
                    // group. Each also needs the matching provision in the Zusage.
                    _var = new BT_DruckInfo("14_Z23.1");
                    _var.VariantenNrInReport = 5130;
                    _var.Abstand = BT_BausteinAbstand.Klein;
                }
                // Invaliditätsversorgung
                else if (_art == BT_ST_Versorgungsart.Berufsunfaehigkeit && _zusage.HatInvalidenversorgung() == true)
                {
                    _var = new BT_DruckInfo("14_Z23.2");
                    _var.VariantenNrInReport = 5131;
                    _var.Abstand = BT_BausteinAbstand.Klein;
                }
                // Hinterbliebenenversorgung
                else if (_art == BT_ST_Versorgungsart.Tod && _zusage.HatWitwenversorgung() == true)
                {
                    _var = new BT_DruckInfo("14_Z23.3");
                    _var.VariantenNrInReport = 5132;
                    _var.Abstand = BT_BausteinAbstand.Klein;
                }
            }
            #endregion
            #region bei ausgelagertem p/s und 0 status
            else if (_prod.BAV.Zusage.Auslagerung != null && (_prod.BAV.Zusage.Auslagerung.HatAuslagerungPastService() == true || _prod.BAV.Zusage.Auslagerung.HatAuslagerungFutureService() == true))
            {
                // In the outsourcing case only the Versorgungsanwerter status gets a block
                // (variants 5133 to 5135). Any other status leaves _var null, so nothing is added.
                if (_vp.GetBerufsstatus() == BT_ST_Berufsstatus.Versorgungsanwerter)
                {
                    // Altersversorgung
                    if (_art == BT_ST_Versorgungsart.Alter && _zusage.HatAltersversorgung() == true)
                    {
                        _var = new BT_DruckInfo("14_Z23.4");
                        _var.VariantenNrInReport = 5133;
                        _var.Abstand = BT_BausteinAbstand.Klein;
                    }
                    // Invaliditätsversorgung
                    else if (_art == BT_ST_Versorgungsart.Berufsunfaehigkeit && _zusage.HatInvalidenversorgung() == true)
                    {
                        _var = new BT_DruckInfo("14_Z23.5");
                        _var.VariantenNrInReport = 5134;
                        _var.Abstand = BT_BausteinAbstand.Klein;
                    }
                    // Hinterbliebenenversorgung
                    else if (_art == BT_ST_Versorgungsart.Tod && _zusage.HatWitwenversorgung() == true)
                    {
                        _var = new BT_DruckInfo("14_Z23.6");
                        _var.VariantenNrInReport = 5135;
                        _var.Abstand = BT_BausteinAbstand.Klein;
                    }
                }
            }
            #endregion
            else
                return;

            // From here on the amounts are collected for whichever variant was chosen. Each amount
            // is looked up by the same Versorgungsart.
            if (_var != null)
            {
                // A new list is built and then assigned to VariablenListe, replacing the list
                // rather than adding to it.
                List<BT_DruckVarWert> _vars = new List<BT_DruckVarWert>();
                // Each amount stays null when its source is missing, and null is printed as an
                // empty string. A found entry without a Betrag becomes 0 and prints as "0,00 EUR".
                decimal? volleLeistung = null;
                decimal? einzelLeistung = null;
                decimal? ausgelLeistung = null;

                // Altersversorgung
                if (_art == BT_ST_Versorgungsart.Alter)
                {
                    // For old age the full amount is read straight from the Zusage's age
                    // provision. The disability and survivor branches use base helpers instead.
                    BT_AltersVersorgung tmpLeistung =_zusage.GetVersorgung<BT_AltersVersorgung>();
                    if (tmpLeistung != null)
                        volleLeistung = tmpLeistung.Betrag ?? 0;

                    // The past-service amount needs a PastService in the outsourcing with a
                    // matching provision, and the Zusage must also report that provision.
                    if (_zusage.Auslagerung != null && _zusage.Auslagerung.PastService != null)
                    {
                        BT_AltersVersorgung tmpAus = _zusage.Auslagerung.PastService.GetVersorgung<BT_AltersVersorgung>();
                        if (tmpAus != null && _zusage.HatAltersversorgung())
                            ausgelLeistung = tmpAus.Betrag ?? 0;
                    }

                    // The future-service amount comes from the generic GetFutureService call for
                    // the same provision type.
                    einzelLeistung = GetFutureService<BT_AltersVersorgung>();
                }
                // Invaliditätsversorgung
                else if (_art == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                {
                    // The disability full amount is taken only when the Zusage holds a disability
                    // provision, otherwise it stays null.
                    if (_zusage.GetVersorgung<BT_InvalidenVersorgung>() != null)
                        volleLeistung = base.GetBetragInvalidenversorgung();

                    if (_zusage.Auslagerung != null && _zusage.Auslagerung.PastService != null)
                    {
                        BT_InvalidenVersorgung tmpAus = _zusage.Auslagerung.PastService.GetVersorgung<BT_InvalidenVersorgung>();
                        if (tmpAus != null && _zusage.HatInvalidenversorgung())
                            ausgelLeistung = tmpAus.Betrag ?? 0;
                    }

                    einzelLeistung = GetFutureService<BT_InvalidenVersorgung>();
                }
                // Hinterbliebenenversorgung
                else if (_art == BT_ST_Versorgungsart.Tod)
                {
                    // The survivor branch follows the same pattern, using the widow provision and
                    // the base widow amount.
                    if (_zusage.GetVersorgung<BT_WitwenVersorgung>() != null)
                        volleLeistung = base.GetBetragWitwenversorgung();
                    if (_zusage.Auslagerung != null && _zusage.Auslagerung.PastService != null)
                    {
                        BT_WitwenVersorgung tmpAus = _zusage.Auslagerung.PastService.GetVersorgung<BT_WitwenVersorgung>();
                        if (tmpAus != null && _zusage.HatWitwenversorgung())
                            ausgelLeistung = tmpAus.Betrag ?? 0;
                    }
                    einzelLeistung = GetFutureService<BT_WitwenVersorgung>();
                }
                // For example, a full amount of 1500 becomes "1.500,00 EUR" under a German
                // culture, and a missing one becomes "".
                _vars.Add(new BT_DruckVarWert("LeistVoll", volleLeistung.HasValue ? volleLeistung.Value.ToString("N2") + " EUR" : ""));
                _vars.Add(new BT_DruckVarWert("LeistPast", ausgelLeistung.HasValue ? ausgelLeistung.Value.ToString("N2") + " EUR" : ""));
                _vars.Add(new BT_DruckVarWert("LeistFut", einzelLeistung.HasValue ? einzelLeistung.Value.ToString("N2") + " EUR": ""));
                // Übergabe der Variablenliste
                _var.VariablenListe = _vars;
                // The flag defaults to false, so the block starts a new group unless the caller
                // says otherwise.
                _var.AnGruppeAnhaengen = _anhaengen;
                m_variantenListe.Add(_var);
            }
        }
        #endregion
        #region BT014_Z24 Rückdeckung

        /// <summary>
        /// Baustein BT014_Z24 - die BU wird nicht gedruckt
        /// </summary>
        public void LiefereVariabelBT014_Z24(BT_Produkt _prod)
        {
            int buExist = 0;

            // erzeuge eine Version fuer eine bereits vorhandene Arbeitskraftabsicherung 
            BT_DruckInfo _baust;

            // The reinsurance data below is all read from the balance-sheet TALDAZA of the
            // outsourcing.
            BT_TaldazaBilanzfoermig _taldazaB = _prod.BAV.Zusage.Auslagerung.GetTaldazaBilanzfoermig();

            if (buExist != 0)
            {
                _baust = new BT_DruckInfoErweitert("14_Z24.1");
                _baust.VariantenNrInReport = 5140;
                _baust.Abstand = BT_BausteinAbstand.Gross;
            }
            else
            {
                // The block is created as BT_DruckInfoErweitert with large spacing, unlike the
                // small spacing of the Z22 and Z23 blocks.
                _baust = new BT_DruckInfoErweitert("14_Z24.2");
                _baust.VariantenNrInReport = 5141;
                _baust.Abstand = BT_BausteinAbstand.Gross;
            }
            // BT000_Z8_Btrg holds the product's payment frequency as text from
            // BT_EnumToString.Zahlweise.
            _baust.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8_Btrg", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));
            // BT000_Z8 shows the payment frequency of the first labour-protection cover, and only
            // when the Zusage has a disability provision. Otherwise it is set to an empty string
            // so the variable still exists.
            if (_prod.BAV.Zusage.HatInvalidenversorgung() == true && _prod.GetArbeitskraftAbsicherungen(_vp).FirstOrDefault() != null)
                _baust.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_prod.GetArbeitskraftAbsicherungen(_vp).FirstOrDefault().GetZahlweise())));
            else
                _baust.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8", ""));
            // The insurer name and the policy number come from the reinsurance policy of the
            // balance-sheet TALDAZA.
            _baust.VariablenListe.Add(new BT_DruckVarWert("Name1", _taldazaB.Rueckdeckungsversicherung.Versicherungsunternehmen.GetName()));
            _baust.VariablenListe.Add(new BT_DruckVarWert("VSNR1", _taldazaB.Rueckdeckungsversicherung.Vertragsnummer.Versicherungsscheinnummer));
            _baust.VariablenListe.Add(new BT_DruckVarWert("BURente1", ""));
            // The current value uses the history entry's Betrag, with 0 when it has none. For
            // example, 12000 becomes "12.000,00 EUR" under a German culture.
            _baust.VariablenListe.Add(new BT_DruckVarWert("AktWert1", (_taldazaB.Rueckdeckungsversicherung.VerlaufsEintrag.Betrag ?? 0).ToString("N2") + " EUR"));
            // The date of the value is printed as dd.MM.yyyy, or empty when the entry has no date.
            _baust.VariablenListe.Add(new BT_DruckVarWert("AktDat", _taldazaB.Rueckdeckungsversicherung.VerlaufsEintrag.Termin_DateTime.HasValue ? _taldazaB.Rueckdeckungsversicherung.VerlaufsEintrag.Termin_DateTime.Value.ToString("dd.MM.yyyy") : ""));
            _baust.VariablenListe.Add(new BT_DruckVarWert("Ablauf1", ""));
            _baust.VariablenListe.Add(new BT_DruckVarWert("AblDat", ""));
            _baust.VariablenListe.Add(new BT_DruckVarWert("Netto1", "<?>"));
            _baust.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8_Btrg", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));

            // No grouping flag is set here before the block is appended to the shared list.
            m_variantenListe.Add(_baust);

            if (buExist != 0)
                LiefereBausteinBT014_A8a(_prod);
        }
        #endregion

        #region BT014_Z25 Hinweistext

        /// <summary>
        /// Returns a note about later changes to the Zusage, or an empty string, for the caller to
        /// place in the text.
        /// </summary>
        public String LiefereVariableBT014_Z25(BT_Produkt _bav)
        {
            // Wenn die zu versorgende Person beherrschend ist, kann diese 
            BT_Person _vp = _bav.GetVersichertePersonHV(base.PartnerListe);

            // The note is returned only for a controlling person who is not retired. A null person
            // and every other case give "".
            if (_vp != null && _vp.IstBeherrschenderGgf() == true && _vp.IstRentner() == false )
                return "Evtl. Änderungen der Zusage seit dem o. g. Zusagedatum sind nicht berücksichtigt und führen ggf. zu abweichenden Ergebnissen.";
            else
                return "";
        }

        #endregion


        /// <summary>
        /// Returns the calculation interest rate as text with a "%" suffix, or "" when the needed
        /// data is missing. _raldator chooses the RALDATOR financing even when TALDAZA financing
        /// exists.
        /// </summary>
        public String LiefereKalkulationszins(BT_Produkt _produkt, Boolean _raldator = false)
        {
            // A missing BAV or Zusage returns "" before the surplus reset, so no base state is
            // touched in that case.
            if (_produkt.BAV == null)
            { return ""; }
            if (_produkt.BAV.Zusage == null)
            { return ""; }

            // für Kalkulationszins nötig
            base.ResetUeberschuesse(_produkt);
            
            // The reset above runs before the Auslagerung check, so it has already happened even
            // when the next line returns "".
            BT_Zusage _zu = _produkt.BAV.Zusage;
            if (_zu.Auslagerung == null)
            { return ""; }
            // The TALDAZA path is used unless the RALDATOR rate is asked for explicitly. With _raldator true, or
            // without TALDAZA financing, the RALDATOR financing is checked instead.
            if (_zu.Auslagerung.FinanzierungTaldaza != null && _raldator == false)
            {
                // A balance-sheet TALDAZA uses its own Kalkulationszins and skips the investment
                // strategy; null shows as 0,00 %.
                if (_zu.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Bilanzfoermig)
                    return (_zu.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Kalkulationszins ?? 0).ToString("N2") + " %";
                
                // A strategy that no case lists leaves this switch and returns "" at the end. The
                // RALDATOR path is not tried in that case, because it sits in the else branch.
                switch(_zu.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie)
                {
                    case BT_ST_Anlagestrategie.Garantiezins:

                        // A guaranteed-interest strategy uses the base total rate, with 0 when it
                        // is null. For example, 2.5 becomes "2,50 %" under a German culture.
                        return (base.Gesamtzins(false, false) ?? 0).ToString("N2") + " %";
                    case BT_ST_Anlagestrategie.Indexierung:
                    case BT_ST_Anlagestrategie.UnterstellterMindestzins:
                        // Indexed and assumed-minimum strategies show the main insurance's
                        // Rechnungszins, with null shown as "0,00 %".
                        return (_produkt.GetHauptVersicherung().Rechnungszins ?? 0).ToString("N2") + " %";
                    case BT_ST_Anlagestrategie.Fondsanteile:
                    case BT_ST_Anlagestrategie.Garantiezinsindexierung:
                    case BT_ST_Anlagestrategie.Garantiezinsindexierungoption:
                    case BT_ST_Anlagestrategie.UnterstellterMindestzinsindexierung:
                        // Fund-based strategies return the text from ProzentsatzFondsanteile,
                        // which is computed for the main insurance's scenario, without adding a
                        // "%" suffix here.
                        return m_lebenDruck.ProzentsatzFondsanteile(_produkt, _produkt.GetHauptVersicherung().GetSzenario());
                }
            }
            else if (_zu.Auslagerung.FinanzierungRaldator != null)
            {
                // The RALDATOR switch goes by the reinsurance variant. It lists
                // UnterstellterMindestzinsindexierung under no case, so that value returns an
                // empty string.
                switch (_zu.Auslagerung.FinanzierungRaldator.Rueckdeckungsvariante)
                {
                    case BT_ST_Anlagestrategie.Garantiezins:

                        // The RALDATOR cases map to the same three rate sources as the TALDAZA
                        // switch.
                        return (base.Gesamtzins(false, false) ?? 0).ToString("N2") + " %";
                    case BT_ST_Anlagestrategie.Indexierung:
                    case BT_ST_Anlagestrategie.UnterstellterMindestzins:
                        return (_produkt.GetHauptVersicherung().Rechnungszins ?? 0).ToString("N2") + " %";
                    case BT_ST_Anlagestrategie.Fondsanteile:
                    case BT_ST_Anlagestrategie.Garantiezinsindexierung:
                    case BT_ST_Anlagestrategie.Garantiezinsindexierungoption:
                        // In this switch UnterstellterMindestzinsindexierung is missing from the
                        // fund-based group. It therefore goes on to the empty return.
                        return m_lebenDruck.ProzentsatzFondsanteile(_produkt, _produkt.GetHauptVersicherung().GetSzenario());

                }
            }

            // This is reached without Auslagerung financing, or for any strategy or variant that
            // no case lists.
            return "";
        }
        #endregion Baustein-Methoden
    }
}
