/*
 * Fills the calculation inputs of the BAV product (Taldaza part) and of an optional Raldator
 * product before a rate run, taking amounts from the existing Zusage, its Auslagerung and the
 * insured person's Berufsstatus. Each entry point first sets end age, dates and duration, then
 * clears the product's preset lists, and only then writes new presets. The past-service financing
 * type decides between a contribution preset (a financing amount or the employer provision) and a
 * pension preset per Versorgung type. The disability (BUZ) and survivor parts are handled by
 * separate steps that either write an amount or a percentage preset or remove those parts from the
 * product.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;

using _Meldung = SYRIVO.Net.Global.Meldung.IBT_Meldung;

using _BahDM = SYRIVO.Net.DM.Zendelio.Leben;
using _BasisDM = SYRIVO.Net.DM.Basis;

using _BiproDM = SYRIVO.Net.DM.Bipro;
using _BiproAllgemeinDM = SYRIVO.Net.DM.Bipro.Allgemein;
using _BiproDatentypenDM = SYRIVO.Net.DM.Bipro.Datentypen;
using _BiproPartnerDM = SYRIVO.Net.DM.Bipro.Partner;
using _BiproLebenDM = SYRIVO.Net.DM.Bipro.Leben;

using _PartnerDM = SYRIVO.Net.DM.Zendelio.Partner;

using _BwrLebenDM = SYRIVO.Net.DM.Zendelio.Leben;
using _BwrPartnerDM = SYRIVO.Net.DM.Zendelio.Partner;

using _Naeherung = SYRIVO.Net.BL.BAV.Naeherung;

namespace SYRIVO.Net.BL.BAV
{
    public partial class BT_BAV : BT_BavBasis
    {
        #region Taldaza

        /// <summary>
        /// Entry point for the Taldaza product: dates and duration are set first, then the survivor
        /// preset on the main insurance, and only after that are the product-level preset lists
        /// emptied and refilled.
        /// </summary>
        private void SetTaldazaVersicherungsfoermigVorRechnung(List<_Meldung> meldungen)
        {
            _BiproLebenDM.BT_Produkt bavProdukt = BavProdukt();

            this.SetEndalterAblaufdatumBeginndatum( bavProdukt );
            this.DauerAusEndalterSetzen( bavProdukt );
            // The survivor preset is stored on the main insurance's Hinterbliebenenversorgung, not
            // in the two product lists cleared below, so the clearing does not remove it.
            this.SetHinterbliebenenversorgungTaldaza( bavProdukt );

            // existierende Eingabewerte löschen 
            bavProdukt.VorgabeBerechnung.Clear();
            bavProdukt.VersicherungssummeOderLeistung.Clear();


            // Runs after the clearing, so no preset entries from an earlier pass remain in the two
            // lists.
            this.SetTaldazaVersicherungsfoermigVorgabeBerechnung( meldungen );
        }
        /// <summary>
        /// Chooses the preset kind (garantierte or gesamte Rente) from the investment strategy,
        /// then writes either a contribution preset or a pension preset depending on the
        /// past-service financing type and the Berufsstatus.
        /// </summary>
        private void SetTaldazaVersicherungsfoermigVorgabeBerechnung(List<_Meldung> meldungen)
        {
            _BiproLebenDM.BT_Produkt bavProdukt = BavProdukt();
            _BiproLebenDM.BT_Elementarprodukt hauptVersicherung = bavProdukt.GetHauptVersicherung();
            _BiproPartnerDM.BT_Person versicherterPartner = VersichertePerson;
            _BwrPartnerDM.BT_ST_Berufsstatus? berufsstatus = versicherterPartner.GetBerufsstatus();

            _BahDM.BT_Zusage zusage = GetZusage();
            _BahDM.BT_Auslagerung auslagerung = zusage.Auslagerung;
            _BahDM.BT_FinanzierungTaldaza finanzierungTaldaza = auslagerung.FinanzierungTaldaza;
            _BahDM.BT_PastService pastService = auslagerung.PastService;

            _BiproDatentypenDM.BT_EnumVorgabeBerechnungBasis enumVorgabeBerechnung = null;
            _BiproDatentypenDM.BT_EnumVersicherungssummeOderLeistungBasis enumVorgabeSummeOderLeistung = null;

            // Only strategy _06 gives GarantierteRente; any other strategy, or a missing
            // FinanzierungTaldaza, gives GesamteRente.
            if (finanzierungTaldaza != null && finanzierungTaldaza.Kapitalanlagestrategie == _BwrLebenDM.BT_ST_Anlagestrategie._06)
            {
                enumVorgabeBerechnung = _BiproDatentypenDM.BT_EnumVorgabeBerechnungBasis.GarantierteRente;
                enumVorgabeSummeOderLeistung = _BiproDatentypenDM.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
            }
            else
            {
                enumVorgabeBerechnung = _BiproDatentypenDM.BT_EnumVorgabeBerechnungBasis.GesamteRente;
                enumVorgabeSummeOderLeistung = _BiproDatentypenDM.BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente;
            }

            _BwrLebenDM.BT_ST_FinanzierungPastService? finanzierungPastServ = auslagerung.GetFinanzierungPastServiceTaldaza();

            // A null financing type also enters this branch, because null differs from
            // teilfinanziert; beitrag then stays 0.
            if (finanzierungPastServ != _BwrLebenDM.BT_ST_FinanzierungPastService.teilfinanziert)
            {
                decimal? beitrag = 0;
                if (finanzierungPastServ == _BwrLebenDM.BT_ST_FinanzierungPastService.voll_arbeitnehmerfinanziert)
                {
                    // The employee-financed path reads FinanzierungTaldaza directly, so that record
                    // must exist here.
                    beitrag = finanzierungTaldaza.Betrag;
                }
                else if (finanzierungPastServ == _BwrLebenDM.BT_ST_FinanzierungPastService.voll_arbeitgeberfinanziert)
                {
                    // Rueckstellung is read without a check, so it must exist when the past
                    // service is fully employer-financed.
                    beitrag = zusage.Rueckstellung.Betrag;
                }

                // Every case other than teilfinanziert ends here with only a contribution preset;
                // no pension amount is written for it.
                this.SetVorgabeBerechnungBeitrag( bavProdukt, beitrag );

                // Pensioners get no disability preset on this path.
                if (!versicherterPartner.HatStatusRentner())
                {
                    this.SetTaldazaInvalidenVersorgung(
                        pastService, enumVorgabeBerechnung, 
                        enumVorgabeSummeOderLeistung );
                }

                // Returning here keeps the contribution path from also reaching the pension
                // presets below.
                return;
            }

            // Partly financed past service: the pension amount comes from the past-service
            // Versorgung whose type matches the status. A pensioner whose Berufsstatus matches
            // none of the three branches below gets no preset at all.
            if (!versicherterPartner.HatStatusRentner())
            {
                // Aktiv

                _BwrLebenDM.BT_AltersVersorgung zusageAltersVersorgung = zusage.GetVersorgung<_BwrLebenDM.BT_AltersVersorgung>();
                // pastService is dereferenced unchecked, so on the partly financed path the
                // Auslagerung must carry a PastService.
                _BwrLebenDM.BT_AltersVersorgung pastServiceAltersVersorgung = pastService.GetVersorgung<_BwrLebenDM.BT_AltersVersorgung>();
                // A missing past-service Versorgung, or one without Betrag, counts as 0, so
                // SetAltersVersorgung always receives a number.
                decimal betragAltersVersorgung = pastServiceAltersVersorgung == null
                    ? 0 : (pastServiceAltersVersorgung.Betrag.HasValue ? pastServiceAltersVersorgung.Betrag.Value : 0);
                
                // Active persons get the pension preset and, in the next step, the disability
                // preset.
                this.SetAltersVersorgung(bavProdukt, zusageAltersVersorgung, betragAltersVersorgung, enumVorgabeBerechnung, enumVorgabeSummeOderLeistung);

                this.SetTaldazaInvalidenVersorgung(pastService, enumVorgabeBerechnung, enumVorgabeSummeOderLeistung);
            }
            // Rentner
            else if (berufsstatus == _PartnerDM.BT_ST_Berufsstatus.AktiverAltersrentner)
            {
                _BwrLebenDM.BT_AltersVersorgung zusageAltersVersorgung = zusage.GetVersorgung<_BwrLebenDM.BT_AltersVersorgung>();
                _BwrLebenDM.BT_AltersVersorgung pastServiceAltersVersorgung = pastService.GetVersorgung<_BwrLebenDM.BT_AltersVersorgung>();
                decimal betragAltersVersorgung = pastServiceAltersVersorgung == null
                    ? 0 : (pastServiceAltersVersorgung.Betrag.HasValue ? pastServiceAltersVersorgung.Betrag.Value : 0);

                // Pensioners have no remaining term, so the product duration is removed.
                bavProdukt.Dauer = null;

                SetAltersVersorgung(bavProdukt, zusageAltersVersorgung, betragAltersVersorgung, enumVorgabeBerechnung, enumVorgabeSummeOderLeistung);

            }
            else if (berufsstatus == _PartnerDM.BT_ST_Berufsstatus.Invalidenrentner)
            {
                // Disability pensioners use the InvalidenVersorgung of the Zusage and of the past
                // service in place of the AltersVersorgung.
                _BwrLebenDM.BT_InvalidenVersorgung zusageAltersVersorgung = zusage.GetVersorgung<_BwrLebenDM.BT_InvalidenVersorgung>();
                _BwrLebenDM.BT_InvalidenVersorgung pastServiceAltersVersorgung = pastService.GetVersorgung<_BwrLebenDM.BT_InvalidenVersorgung>();
                decimal betragAltersVersorgung = pastServiceAltersVersorgung == null
                    ? 0 : (pastServiceAltersVersorgung.Betrag.HasValue ? pastServiceAltersVersorgung.Betrag.Value : 0);

                bavProdukt.Dauer = null;
                // Here the main insurance's duration is cleared as well as the product's.
                hauptVersicherung.Dauer = null;

                SetAltersVersorgung(bavProdukt, zusageAltersVersorgung, betragAltersVersorgung, enumVorgabeBerechnung, enumVorgabeSummeOderLeistung);

                // A disability pensioner keeps no BUZ components on the product.
                this.LoescheBuzBeitragsbefreiung(bavProdukt);
                this.LoescheBuzRente(bavProdukt);
            }
            else if (berufsstatus == _PartnerDM.BT_ST_Berufsstatus.Witwenrentner)
            {
                // Widow pensioners use the WitwenVersorgung; the BUZ components are not touched in
                // this branch.
                _BwrLebenDM.BT_WitwenVersorgung zusageAltersVersorgung = zusage.GetVersorgung<_BwrLebenDM.BT_WitwenVersorgung>();
                _BwrLebenDM.BT_WitwenVersorgung pastServiceAltersVersorgung = pastService.GetVersorgung<_BwrLebenDM.BT_WitwenVersorgung>();
                decimal betragAltersVersorgung = pastServiceAltersVersorgung == null
                    ? 0 : (pastServiceAltersVersorgung.Betrag.HasValue ? pastServiceAltersVersorgung.Betrag.Value : 0);

                bavProdukt.Dauer = null;

                SetAltersVersorgung(bavProdukt, zusageAltersVersorgung, betragAltersVersorgung, enumVorgabeBerechnung, enumVorgabeSummeOderLeistung);
            }
        }

        /// <summary>
        /// Writes the disability (BUZ) preset when the Auslagerung transfers the past-service
        /// disability part, otherwise removes the BUZ components.
        /// </summary>
        private void SetTaldazaInvalidenVersorgung(
            _BwrLebenDM.BT_PastService pastService,
            _BiproDatentypenDM.BT_EnumVorgabeBerechnungBasis enumVorgabeBerechnung,
            _BiproDatentypenDM.BT_EnumVersicherungssummeOderLeistungBasis enumVorgabeSummeOderLeistung)
        {
            _BiproLebenDM.BT_Produkt bavProdukt = BavProdukt();
            _BahDM.BT_Auslagerung auslagerung = bavProdukt.GetAuslagerung();

            // Without a product or Auslagerung nothing is changed, not even the BUZ components.
            if (bavProdukt == null || auslagerung == null)
            {
                return;
            }

            if (auslagerung.HatUebertragungPsInvalidenTaldaza())
            {
                _BiproLebenDM.BT_Elementarprodukt hauptVersicherung = bavProdukt.GetHauptVersicherung();
                // The BUZ pension is fetched before the premium waiver is removed and is the only
                // component that receives a preset.
                _BiproLebenDM.BT_ArbeitskraftAbsicherung buzRente = this.GetBuzRente(bavProdukt);

                    // Once the disability part is transferred, the premium waiver is removed in
                    // every case.
                    this.LoescheBuzBeitragsbefreiung(bavProdukt);
                    this.SetBuzUeberschussverwendungTaldaza();
                    if (buzRente != null)
                    {
                        _BwrLebenDM.BT_ST_FinanzierungPastService? finanzierungPastService = auslagerung.GetFinanzierungPastServiceTaldaza();
                        // Partly financed past service takes the amount; any other financing type,
                        // including null, takes the percentage.
                        if (finanzierungPastService == _BahDM.BT_ST_FinanzierungPastService.teilfinanziert)
                        {
                            // For example an active person with a past-service InvalidenVersorgung
                            // of 200 gets a preset of 200 here.
                            decimal betrag = this.GetTaldazaBetrag<_BahDM.BT_InvalidenVersorgung>();
                            this.SetVorgabeBerechnungInvalidenleistungBetrag( bavProdukt, buzRente, betrag );
                        }
                        else
                        {
                            decimal prozent = this.GetProzentInvalidenversorgung();
                            this.SetVorgabeBerechnungInvalidenleistungProzent( bavProdukt, buzRente, prozent );
                        }
                    }
               }
               else
               {
                   // Without a disability transfer both BUZ components are removed.
                   this.LoescheBuzRente( bavProdukt );
                   this.LoescheBuzBeitragsbefreiung( bavProdukt );
               }
        }
        /// <summary>
        /// Übernahme Versorgung der ursprünglichen Zusage/Auslagerung
        /// </summary>
        private decimal GetTaldazaBetrag<T>() where T : _BahDM.BT_Versorgung, new()
        {
            // Returns 0 for every case it does not cover, so callers never receive null.
            _BahDM.BT_Zusage zusage = this.GetZusage();
            _BahDM.BT_Auslagerung auslagerung = zusage != null ? zusage.Auslagerung : null;
            _BiproPartnerDM.BT_Person versicherterPartner = VersichertePerson;
            _PartnerDM.BT_ST_Berufsstatus? berufsstatus = versicherterPartner.GetBerufsstatus();

            // Checked after GetBerufsstatus has already been called on the person, so a null
            // person is not reached by this check.
            if (zusage == null || auslagerung == null || versicherterPartner == null)
            {
                return 0;
            }

            decimal? betrag = 0;

            // For disability and widow pensioners the amount comes from the helper for the
            // requested type, whatever the financing; any other T gives 0.
            if( berufsstatus == _PartnerDM.BT_ST_Berufsstatus.Invalidenrentner ||
                berufsstatus == _PartnerDM.BT_ST_Berufsstatus.Witwenrentner )
            {
                if (typeof(T) == typeof(_BahDM.BT_WitwenVersorgung))
                {
                    betrag = GetBetragWitwenversorgung();
                }
                else if (typeof(T) == typeof(_BahDM.BT_InvalidenVersorgung))
                {
                    betrag = GetBetragInvalidenversorgung();
                }
            }
            else if (auslagerung.FinanzierungTaldaza != null)
            {
                // Used only when FinanzierungTaldaza exists; otherwise betrag stays 0.
                _BwrLebenDM.BT_ST_FinanzierungPastService? finPastService = auslagerung.GetFinanzierungPastServiceTaldaza();
                _BahDM.BT_PastService pastService = auslagerung.PastService;

                _BwrLebenDM.BT_Versorgung versorgung = null;
                if (pastService != null)
                {
                    versorgung = pastService.GetVersorgung<T>();
                }

                if (versorgung != null)
                {
                    // Only partly financed past service returns the stored amount: a
                    // WitwenVersorgung of 150 gives 150 when teilfinanziert, and 0 for any other
                    // type.
                    if (finPastService == _BahDM.BT_ST_FinanzierungPastService.teilfinanziert)
                    {
                        betrag = versorgung.Betrag;
                    }
                }
            }

            // A Versorgung whose Betrag is null also ends as 0.
            return !betrag.HasValue ? 0 : betrag.Value;
        }
        /// <summary>
        /// Writes the survivor preset of the main insurance when the Auslagerung transfers the
        /// past-service widow part, as a yearly euro amount or as a percentage; otherwise it
        /// removes the preset.
        /// </summary>
        private void SetHinterbliebenenversorgungTaldaza( _BiproLebenDM.BT_Produkt produkt )
        {
            _BahDM.BT_Auslagerung auslagerung = produkt.GetAuslagerung();
            // The cast yields null when the main insurance is not a BT_Rente, and then no preset
            // is written or removed.
            _BiproLebenDM.BT_Rente hauptVersicherung = produkt.GetHauptVersicherung() as _BiproLebenDM.BT_Rente;
            _PartnerDM.BT_ST_Berufsstatus? berufsstatus = VersichertePerson.GetBerufsstatus();

            if (auslagerung != null && auslagerung.HatUebertragungPsWitwenTaldaza())
            {
                // With no co-insured person an existing survivor preset is left unchanged.
                if (hauptVersicherung != null && this.MitVersichertePerson != null)
                {
                    if (hauptVersicherung.Hinterbliebenenversorgung == null)
                    {
                        // Created on demand so that the preset value below always has an object to
                        // be written to.
                        hauptVersicherung.Hinterbliebenenversorgung = new _BahDM.BT_Hinterbliebenenversorgung();
                    }
                    // Vorgabe als Betrag
                    if (auslagerung.GetFinanzierungPastServiceTaldaza() == _BwrLebenDM.BT_ST_FinanzierungPastService.teilfinanziert
                        || berufsstatus == _PartnerDM.BT_ST_Berufsstatus.Witwenrentner
                        || berufsstatus == _PartnerDM.BT_ST_Berufsstatus.Invalidenrentner)
                    {
                        BT_HinterbliebenenVorgabeInfo.FuelleBipro( BT_HinterbliebenenVorgabeInfo.Euro.Schluessel, hauptVersicherung );
                        // The Versorgung amount is monthly and multiplied by 12: a monthly 150
                        // gives a yearly preset of 1800 before rounding.
                        decimal? jahresEuroVorgabe = GetTaldazaBetrag<_BahDM.BT_WitwenVersorgung>() * 12;
                        jahresEuroVorgabe = Runde( jahresEuroVorgabe );
                        hauptVersicherung.Hinterbliebenenversorgung.VorgabeWert = jahresEuroVorgabe;
                    }
                    // Vorgabe als Prozent
                    else
                    {
                        // In the percentage case the value comes from GetProzentWitwenversorgung,
                        // and no euro amount is read.
                        BT_HinterbliebenenVorgabeInfo.FuelleBipro( BT_HinterbliebenenVorgabeInfo.Prozent.Schluessel, hauptVersicherung );
                        hauptVersicherung.Hinterbliebenenversorgung.VorgabeWert = this.GetProzentWitwenversorgung();
                    }
                }
            }
            else
            {
                if (hauptVersicherung != null)
                {
                    // Without a widow transfer any earlier survivor preset is dropped.
                    hauptVersicherung.Hinterbliebenenversorgung = null;
                }
            }
        }

        #endregion

        #region Raldator

        /// <summary>
        /// Entry point for the Raldator product; it does nothing when that product does not exist.
        /// </summary>
        private void SetRaldatorProduktVorRechnung()
        {
            _BiproLebenDM.BT_Produkt raldatorProdukt = GetRaldatorProdukt();

            if (raldatorProdukt == null)
            {
                return;
            }

            SetEndalterAblaufdatumBeginndatum( raldatorProdukt );
            this.DauerAusEndalterSetzen( raldatorProdukt );
            // Unlike the Taldaza path, the duration is also written into the contribution here.
            SetDauerInBeitrag( raldatorProdukt );

            // existierende Eingabewerte löschen 
            raldatorProdukt.VorgabeBerechnung.Clear();
            raldatorProdukt.VersicherungssummeOderLeistung.Clear();
            // The Beitrag list is cleared as well, which the Taldaza path does not do.
            raldatorProdukt.Beitrag.Clear();

            // The disability preset is written first, then the main preset, then the survivor
            // preset.
            this.SetRaldatorInvalidenVorgabe( raldatorProdukt );
            this.SetRaldatorHauptVorgabe( raldatorProdukt );
            this.SetRaldatorHinterbliebenenVorgabe( raldatorProdukt );
        }

        /// <summary>
        /// Writes the main preset of the Raldator product: a contribution when the whole
        /// contribution or fully employee-financed past service applies, the employer provision
        /// when fully employer-financed, and otherwise a pension amount per Berufsstatus.
        /// </summary>
        private void SetRaldatorHauptVorgabe( _BiproLebenDM.BT_Produkt raldatorProdukt )
        {
            _BahDM.BT_Zusage zusage = this.GetZusage();

            if (raldatorProdukt == null || zusage == null || zusage.Auslagerung == null)
            {
                return;
            }

            // Decides the preset kind unless the approximation below overrides it.
            bool garantierteRente = this.IstGarantierteRente( raldatorProdukt );

            _BahDM.BT_Auslagerung auslagerung = zusage.Auslagerung;
            _BahDM.BT_ST_UmfangLaufendeZuwendung? umfangLaufendeZuwendung = auslagerung.GetUmfangLaufendeZuwendung();
            _BahDM.BT_ST_FinanzierungPastService? finanzierungPastServiceRaldator = auslagerung.GetFinanzierungPastServiceRaldator();

            // Wenn der Past-Service vor dieser Gehaltserhöhung komplett Arbeitnehmer-finanziert wurde, ignorieren wir die Übernahme der
            // Vorgabewerte (Beitrag) und es wird bei der Beitragsberechnung (von der Gehaltserhöhung) die gesamte Rente neu berechnt.
            if (umfangLaufendeZuwendung == _BahDM.BT_ST_UmfangLaufendeZuwendung.gesamt
                || finanzierungPastServiceRaldator == _BahDM.BT_ST_FinanzierungPastService.voll_arbeitnehmerfinanziert)
            {
                _BahDM.BT_FinanzierungRaldator finanzierungRaldator = auslagerung.FinanzierungRaldator;
                // FinanzierungRaldator is read without a check, so it must exist on this path.
                SetVorgabeBerechnungBeitrag( raldatorProdukt, finanzierungRaldator.Betrag );
            }
            // Übernahme der Startbasis nach neuem Kalkulationsverfahren.
            else
            {
                // Only reached when the scope is not gesamt and the financing is not fully
                // employee-financed.
                if (finanzierungPastServiceRaldator == _BahDM.BT_ST_FinanzierungPastService.voll_arbeitgeberfinanziert)
                {
                    decimal? arbeitgeberRueckstellungRaldator = null;

                    if (zusage.Rueckstellung != null)
                    {
                        arbeitgeberRueckstellungRaldator = zusage.Rueckstellung.Betrag;
                    }

                    // Fails when either Rueckstellung or its Betrag is missing; a provision of 0
                    // is accepted.
                    if (!arbeitgeberRueckstellungRaldator.HasValue)
                    {
                        throw new InvalidOperationException( "Betrag der bisherigen Rückstellung muss einen Wert haben." );
                    }

                    this.SetVorgabeBerechnungBeitrag( raldatorProdukt, arbeitgeberRueckstellungRaldator );
                }
                else
                {
                    // Partly financed or null financing type: a pension preset whose kind follows
                    // garantierteRente.
                    _BiproDatentypenDM.BT_EnumVorgabeBerechnungBasis enumVorgabeBerechnung = garantierteRente
                        ? _BiproDatentypenDM.BT_EnumVorgabeBerechnungBasis.GarantierteRente
                        : _BiproDatentypenDM.BT_EnumVorgabeBerechnungBasis.GesamteRente;
                    _BiproDatentypenDM.BT_EnumVersicherungssummeOderLeistungBasis enumVorgabeSummeOderLeistung = garantierteRente
                        ? _BiproDatentypenDM.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente
                        : _BiproDatentypenDM.BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente;
                    _BiproPartnerDM.BT_Person versicherterPartner = VersichertePerson;
                    _BwrPartnerDM.BT_ST_Berufsstatus? berufsstatus = versicherterPartner.GetBerufsstatus();

                    _BwrLebenDM.BT_Versorgung versorgung = null;
                    decimal betrag = 0;

                    // Active persons and active old-age pensioners both take the AltersVersorgung.
                    if (!versicherterPartner.HatStatusRentner() || berufsstatus == _PartnerDM.BT_ST_Berufsstatus.AktiverAltersrentner)
                    {
                        var hauptVersicherung = raldatorProdukt.GetHauptVersicherung();
                        versorgung = zusage.GetVersorgung<_BwrLebenDM.BT_AltersVersorgung>();
                        betrag = this.GetRaldatorBetrag<_BwrLebenDM.BT_AltersVersorgung>();

                        // The approximation runs only for a non-guaranteed pension on a main
                        // insurance that does not start immediately.
                        if (!garantierteRente && !hauptVersicherung.IstSofortbeginnend())
                        {
                            // Aufgrund interner Qualitätssicherung wird die nach neuem Verfahren in der Exceltabelle "raldator"
                            // (Nummer 18 in Anlage "Verbindliche Tarifdaten_TaldaZa_Produkte.xls") ausgerechnete Betragsrente
                            // in die tatsächliche Euro-Rente näherungsweise umgerechnet.

                            decimal pauschaleHintbliebenenversorgung = this.GetRaldatorBetrag<_BwrLebenDM.BT_WitwenVersorgung>();

                            // Wir nutzen hier eine Kopie um andere Infos, die für die Exceltab (teilweise) wichtig sind, nicht zu ueberschreiben.
                            var tab = new _Naeherung.BT_NaeherungGesamtrenteOhneBwr( new BT_BAV( this.TAA.WeitereTAAs.FirstOrDefault().Clone() as _BiproDM.Tarifierung.BT_TAA ) { AktuellerBenutzer = this.AktuellerBenutzer }, pauschaleHintbliebenenversorgung );
                            // The approximation result replaces the stored amount as the pension
                            // to preset.
                            betrag = tab.Naehere( betrag );

                            // After approximation the preset is written as GarantierteRente,
                            // although garantierteRente was false in this branch.
                            enumVorgabeBerechnung = _BiproDatentypenDM.BT_EnumVorgabeBerechnungBasis.GarantierteRente;
                            enumVorgabeSummeOderLeistung = _BiproDatentypenDM.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
                        }
                    }
                    else if (berufsstatus == _PartnerDM.BT_ST_Berufsstatus.Invalidenrentner)
                    {
                        versorgung = zusage.GetVersorgung<_BwrLebenDM.BT_InvalidenVersorgung>();
                        betrag = this.GetRaldatorBetrag<_BwrLebenDM.BT_InvalidenVersorgung>();
                    }
                    else if (berufsstatus == _PartnerDM.BT_ST_Berufsstatus.Witwenrentner)
                    {
                        versorgung = zusage.GetVersorgung<_BwrLebenDM.BT_WitwenVersorgung>();
                        betrag = this.GetRaldatorBetrag<_BwrLebenDM.BT_WitwenVersorgung>();
                    }
                    // For any other pensioner status versorgung stays null and betrag 0 when this
                    // call is made.
                    this.SetAltersVersorgung(
                        raldatorProdukt, versorgung, betrag, 
                        enumVorgabeBerechnung, enumVorgabeSummeOderLeistung );
                }
            }
         }

         /// <summary>
         /// Writes the disability preset of the Raldator product when a past-service or
         /// future-service disability transfer exists; disability pensioners and products without a
         /// transfer lose both BUZ components.
         /// </summary>
         private void SetRaldatorInvalidenVorgabe( _BiproLebenDM.BT_Produkt raldatorProdukt)
         {
            _BahDM.BT_Zusage altZusage = this.GetZusage();
            _BahDM.BT_Auslagerung auslagerung = altZusage != null ? altZusage.Auslagerung : null;
   
            // Without a product, Zusage or Auslagerung nothing is changed.
            if (raldatorProdukt == null || altZusage == null || auslagerung == null)
            {
                return;
            }

            //Übernahme aus der Bestandstabelle
            _BwrLebenDM.BT_InvalidenVersorgung invalidenvorgabe = altZusage.GetVersorgung<_BahDM.BT_InvalidenVersorgung>();
            _BiproPartnerDM.BT_Person versicherterPartner = VersichertePerson;
            _PartnerDM.BT_ST_Berufsstatus? berufsstatus = versicherterPartner.GetBerufsstatus();

            // A disability pensioner never keeps BUZ components, whatever the transfers say.
            if (!(berufsstatus == _PartnerDM.BT_ST_Berufsstatus.Invalidenrentner))
            {
                if (auslagerung.HatUebertragungPsInvalidenRaldator() || auslagerung.HatUebertragungFsInvalidenRaldator())
                {
                    _BiproLebenDM.BT_Elementarprodukt hauptVersicherung = raldatorProdukt.GetHauptVersicherung();
                    _BiproPartnerDM.BT_Person mitversicherterPartner = VersichertePerson;
                    _BiproLebenDM.BT_ArbeitskraftAbsicherung buzRente = GetBuzRente( raldatorProdukt );
                    _BiproLebenDM.BT_ArbeitskraftAbsicherung buzBeitragsbefreiung = GetBuzBeitragsbefreiung( raldatorProdukt );
                    // Unlike the Taldaza path, the premium waiver is kept and both BUZ components
                    // get their surplus usage.
                    SetBuzUeberschussverwendungRaldator( buzRente );
                    SetBuzUeberschussverwendungRaldator( buzBeitragsbefreiung );
                    if (buzRente != null)
                    {
                        _BwrLebenDM.BT_ST_UmfangLaufendeZuwendung? umfangLaufendeZuwendung = auslagerung.GetUmfangLaufendeZuwendung();
                        // Any scope other than gesamt, including null, takes the amount path; only
                        // gesamt uses the percentage.
                        if (umfangLaufendeZuwendung != _BahDM.BT_ST_UmfangLaufendeZuwendung.gesamt)
                        {
                            decimal betrag = this.GetRaldatorBetrag<_BahDM.BT_InvalidenVersorgung>();
                            // Rounded before it is written, for example 123.456 becomes whatever
                            // Runde yields for it, and the rounded value is the preset.
                            betrag = Runde( betrag );
                            this.SetVorgabeBerechnungInvalidenleistungBetrag(raldatorProdukt, buzRente, betrag );
                        }
                        else
                        {
                            decimal prozent = this.GetProzentInvalidenversorgung();
                            this.SetVorgabeBerechnungInvalidenleistungProzent(raldatorProdukt, buzRente, prozent );
                        }
                   }
                }
                else
                {
                    // Without a disability transfer both BUZ components are removed.
                    LoescheBuzRente( raldatorProdukt );
                    LoescheBuzBeitragsbefreiung( raldatorProdukt );
                }
            }
            else
            {
                LoescheBuzRente( raldatorProdukt );
                LoescheBuzBeitragsbefreiung( raldatorProdukt );
            }
        }

        #endregion





    }
}
