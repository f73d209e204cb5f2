/*
 * Builds the input-field tree for the reinsurance tab of a pension commitment calculator and looks
 * up values for company-data fields. GetRueckdeckungErfassungsfelder is the entry point. Based on
 * the tariff optimization, the Bolz check and the kinds of provision on the commitment, it chooses
 * which group builders to call. Each builder creates a top-level info with InfoOberpunkt and
 * attaches child fields through AddTo, passing getter and setter delegates defined elsewhere in
 * the class. Building the fields also changes model state: it can delete previous reinsurance
 * data, remove elementary products, reset the tariff generation, clear occupation and non-smoker
 * status, and it sets BLLebenOF.WarSchonAufProdukt.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Bav.Auswahllisten;
using SYRIVO.Net.BL.BavBasis.Auswahllisten;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.BL.BavOF.Auswahllisten;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_PensionszusageRechner : BT_PensionszusageBasisOF
    {
        #region Unternehmensdaten
        /// <summary>
        /// Resolves a field value by its Schluessel. "Steuersatz" comes from the insured person's
        /// employer, "Bilanzstichtag" is turned into a list key, and every other key is passed to
        /// the tariff-optimization settings lookup. Both named cases fall through to null when any
        /// part of their data is missing.
        /// </summary>
        private object GetWertEfiUnternehmensdaten(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "Steuersatz":
                    if (VersichertePerson != null)
                    {
                        // Only the first employer returned is inspected. If it is not a
                        // BT_JuristischePerson, the as-cast yields null and the result is null,
                        // even when a later employer is a legal entity.
                        BT_JuristischePerson arbeitgeber = TAA.GetArbeitgeber(VersichertePerson.PartnerID).FirstOrDefault() as BT_JuristischePerson;
                        if (arbeitgeber != null) return arbeitgeber.Steuersatz;
                    }
                    break;
                case "Bilanzstichtag":
                    BT_Zusage zusage = GetZusage(false);
                    if (zusage != null && zusage.BarwertFirma != null)
                    {
                        // The balance sheet date of the company present value is mapped to a list
                        // entry, and its key is returned. If Create returns null, the method
                        // returns null.
                        BT_BilanzstichtagInfo info = BT_BilanzstichtagInfo.Create(zusage.BarwertFirma.Bilanzstichtag_DateTime);
                        if (info != null) return info.Schluessel;
                    }
                    break;
                default:
                    // The default case returns directly, so the trailing return null is reached
                    // only by the two named keys.
                    return GetWertEfiTarifoptimierungEinstellung(efi, GetTarifOptimierung(false));
            }
            return null;
        }
        #endregion

        #region Rückdeckung
        /// <summary>
        /// The pruefen flag is only passed on to the optimization and BU builders. Groups are built
        /// in this order: desired funding level, previous reinsurance, new reinsurance, then either
        /// the optimization groups or the tariff preset with BU fields. The button row and debug
        /// buttons are appended in every case.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetRueckdeckungErfassungsfelder(bool pruefen)
        {
            BT_Produkt produkt = BavProdukt();
            List<BT_ErfassungsfeldInfo> erfassungsfelder = new List<BT_ErfassungsfeldInfo>();
            // The main groups are skipped only when a tariff optimization exists and the
            // commitment has none of the age, invalidity or widow provisions. In that case the
            // list holds only the button rows.
            if (GetTarifOptimierung(false) == null || HatAltersversorgung() || HatInvalidenversorgung() || HatWitwenversorgung())
            {
                BT_ErfassungsfeldInfo efisGewuenschteAusfinanzierung = GetEfisGewuenschteAusfinanzierung();
                if (efisGewuenschteAusfinanzierung != null) erfassungsfelder.Add(efisGewuenschteAusfinanzierung);
                // For Bolz products the previous-reinsurance group is not shown, and any previous
                // reinsurance recorded on the commitment is deleted so it is not kept while its
                // fields are hidden.
                if (!BT_ZusageArtInfo.IstBolz(produkt))
                {
                    BT_ErfassungsfeldInfo efisBisherigeRueckdeckung = GetEfisBisherigeRueckdeckung();
                    if (efisBisherigeRueckdeckung != null) erfassungsfelder.Add(efisBisherigeRueckdeckung);
                }
                else
                {
                    BT_Zusage zusage = produkt.GetZusage(false);
                    if (zusage != null) zusage.LoescheBisherigeRueckdeckung();
                }
                BT_ErfassungsfeldInfo efisNeueRueckdeckung = GetEfisNeueRueckdeckung();
                if (efisNeueRueckdeckung != null) erfassungsfelder.Add(efisNeueRueckdeckung);
                // An existing tariff optimization switches the tab to optimization and design
                // groups. Without one, a tariff preset and possibly BU fields are shown instead.
                if (GetTarifOptimierung(false) != null)
                {
                    BT_ErfassungsfeldInfo efisTarifoptimierung = GetEfisTarifoptimierung(pruefen);
                    if (efisTarifoptimierung != null) erfassungsfelder.Add(efisTarifoptimierung);
                    BT_ErfassungsfeldInfo efisAusgestaltungOptimierung = GetEfisAusgestaltungOptimierung();
                    if (efisAusgestaltungOptimierung != null) erfassungsfelder.Add(efisAusgestaltungOptimierung);
                }
                else
                {
                    // In this branch the main insurance is dereferenced without a check, so the
                    // product is expected to have one.
                    BT_Elementarprodukt elementarprodukt = produkt.GetHauptVersicherung();
                    BT_ErfassungsfeldInfo efisTarifvorgabe = GetEfisTarifvorgabe();
                    if (efisTarifvorgabe != null) erfassungsfelder.Add(efisTarifvorgabe);
                    // BU fields are offered only when the main insurance is neither an
                    // ArbeitskraftAbsicherung nor immediately starting. Otherwise, every
                    // ArbeitskraftAbsicherung that is not marked as main insurance is removed from
                    // the product's elementary products.
                    if (!(elementarprodukt is BT_ArbeitskraftAbsicherung) && !elementarprodukt.IstSofortbeginnend())
                    {
                        BT_ErfassungsfeldInfo buzErfassungsfelder = GetBuzErfassungsfelder(produkt, pruefen);
                        if (buzErfassungsfelder != null) erfassungsfelder.Add(buzErfassungsfelder);
                    }
                    else
                        produkt.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)x).IstHauptversicherung == false);
                }
            }
            // The button row gets the Gutachten button added before it is appended. This happens
            // regardless of which groups were built above.
            BT_ErfassungsfeldInfo efiButtonRueckdeckung = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, false, false);
            if (efiButtonRueckdeckung != null)
            {
                AddGutachtenButton(efiButtonRueckdeckung, true);
                erfassungsfelder.Add(efiButtonRueckdeckung);
            }
            BT_ErfassungsfeldInfo debugButtonsFuerAngebotPlusReiter = BLLebenOF.GetDebugButtonsFuerAngebotPlusReiter();
            if (debugButtonsFuerAngebotPlusReiter != null) erfassungsfelder.Add(debugButtonsFuerAngebotPlusReiter);
            // The flag is set on every call, after all fields have been collected.
            BLLebenOF.WarSchonAufProdukt = true;
            return erfassungsfelder;
        }

        /// <summary>
        /// Always returns a group, which may have no children. Bolz products get all three
        /// funding-level fields. Other products get only the fields whose provision exists; for
        /// example, a commitment with only age provision yields one child field.
        /// </summary>
        private BT_ErfassungsfeldInfo GetEfisGewuenschteAusfinanzierung()
        {
            BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("Ausfinanzierungsgrad", "Gewünschter Ausfinanzierungsgrad in %");
            bool istBolz = BT_ZusageArtInfo.IstBolz(BavProdukt());
            if (istBolz || HatAltersversorgung())
            {
                BT_ErfassungsfeldInfo<decimal?> efi = BT_BavEFIs.AusfinanzierungsgradAlter();
                AddEfiAusfinanzierungsgrad(erfassungsfeldInfo, efi, istBolz);
            }
            if (istBolz || HatInvalidenversorgung())
            {
                BT_ErfassungsfeldInfo<decimal?> efi = BT_BavEFIs.AusfinanzierungsgradInvaliditaet();
                AddEfiAusfinanzierungsgrad(erfassungsfeldInfo, efi, istBolz);
            }
            if (istBolz || HatWitwenversorgung())
            {
                BT_ErfassungsfeldInfo<decimal?> efi = BT_BavEFIs.AusfinanzierungsgradHinterbliebenen();
                AddEfiAusfinanzierungsgrad(erfassungsfeldInfo, efi, istBolz);
            }
            return erfassungsfeldInfo;
        }

        /// <summary>
        /// The presence field is always added. All further fields appear only when the commitment
        /// (fetched with GetZusage(true) and used without a null check) already holds at least one
        /// previous reinsurance entry.
        /// </summary>
        private BT_ErfassungsfeldInfo GetEfisBisherigeRueckdeckung()
        {
            BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeBisherigeRueckdeckung", "Bisherige Rückdeckung");
            BT_BavEFIs.BisherigeRueckdeckungVorhanden()
                .AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung, SetWertEfiBisherigeRueckdeckung, true);
            BT_Zusage zusage = GetZusage(true);
            if (zusage.BisherigeRueckdeckung.Count > 0)
            {
                BT_Person person = VersichertePerson;
                // VersichertePerson is dereferenced directly here, so an insured person must exist
                // whenever previous reinsurance entries do.
                BT_ST_Berufsstatus? berufsstatus = person.GetBerufsstatus();
                BT_AltersVersorgung bavAV = zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(false);
                BT_WitwenVersorgung bavWV = zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>(false);
                bool istRentner = person.HatStatusRentner();
                // Pensioners get annuity defaults (Ablaufrente, Hinterbliebenenrente) and everyone
                // else gets capital defaults (Ablaufkapital, Hinterbliebenenkapital). These keys
                // are passed as the default values of the age and survivor benefit fields below.
                string schluesselZahlungsweiseZugesagtLeistungAK = istRentner
                    ? BT_ZahlungsweiseZugesagtLeistungInfo.Ablaufrente.Schluessel
                    : BT_ZahlungsweiseZugesagtLeistungInfo.Ablaufkapital.Schluessel;
                string schluesselZahlungsweiseZugesagtLeistungHH = istRentner
                    ? BT_ZahlungsweiseZugesagtLeistungInfo.Hinterbliebenenrente.Schluessel
                    : BT_ZahlungsweiseZugesagtLeistungInfo.Hinterbliebenenkapital.Schluessel;

                BT_BavEFIs.Altersleistung(BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage, berufsstatus)
                    .AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung, schluesselZahlungsweiseZugesagtLeistungAK, SetWertEfiBisherigeRueckdeckung, true);
                // The preset value needs a previous age provision. The end-age field additionally
                // needs BilanzBisherigeRueckdeckung to be set.
                if (bavAV != null)
                {
                    BT_BavEFIs.VorgabewertBisherigeRueckdeckung("AlterVorgabe")
                        .AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung);
                    if (zusage.BilanzBisherigeRueckdeckung != null)
                    {
                        BT_BavEFIs.EndalterBisherigeRueckdeckung(bavAV)
                            .AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung);
                    }
                }

                // The BU monthly pension field is created inline as a required decimal and gets 0
                // as its default value.
                BT_ErfassungsfeldInfo<decimal?> efiBUMonatlicheRente = BT_ErfassungsfeldFabrik.InfoDecimalPflicht("BuRente", "Mtl. Berufsunfähigkeitsrente");
                efiBUMonatlicheRente.AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung, new decimal?(0m), SetWertEfiBisherigeRueckdeckung, true);
                BT_BavEFIs.Hinterbliebenenleistung(BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage, berufsstatus)
                    .AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung, schluesselZahlungsweiseZugesagtLeistungHH, SetWertEfiBisherigeRueckdeckung, true);
                // The survivor preset field is added only when the previous reinsurance contains a
                // widow provision.
                if (bavWV != null)
                    BT_BavEFIs.VorgabewertBisherigeRueckdeckung("HinterbliebenenVorgabe")
                        .AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung);

                BT_ErfassungsfeldInfo<bool?> efiRueckdeckungBilanz = BT_BavEFIs.BisherigeRueckdeckungBilanz();
                efiRueckdeckungBilanz.AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung);
                // The balance flag's Wert is read after the field has been attached. Only true
                // adds the asset-value fields; false or null adds none.
                if (efiRueckdeckungBilanz.Wert == true)
                {
                    BT_BavEFIs.Aktivwert().AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung);
                    // The maturity benefit is skipped when there is no previous age provision or
                    // when it pays out as a single lump sum (Einmalig_6).
                    if (bavAV != null && bavAV.Auszahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                        BT_BavEFIs.Ablaufleistung().AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung);
                    // The annual contribution and contribution end are asked only for insured
                    // persons who are not pensioners.
                    if (!person.HatStatusRentner())
                    {
                        BT_BavEFIs.Jahresbeitrag().AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung);
                        BT_BavEFIs.Beitragsende(person)
                            .AddTo(erfassungsfeldInfo, GetWertEfiBisherigeRueckdeckung);
                    }
                }
            }

            return erfassungsfeldInfo;
        }

        /// <summary>
        /// A single field. Its argument is true for non-Bolz products and false for Bolz products.
        /// </summary>
        private BT_ErfassungsfeldInfo GetEfisNeueRueckdeckung()
        {
            BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeNeueRueckdeckung", "Neue Rückdeckung");
            BT_BavEFIs.GewuenschteRueckdeckung(!BT_ZusageArtInfo.IstBolz(BavProdukt()))
                .AddTo(erfassungsfeldInfo, GetWertEfiNeueRueckdeckung, SetWertEfiNeueRueckdeckung, true);
            return erfassungsfeldInfo;
        }

        /// <summary>
        /// Returns null when there is no tariff optimization. Otherwise it also sets the main
        /// insurance's tariff generation to the current one before building the fields, so calling
        /// it changes the product.
        /// </summary>
        private BT_ErfassungsfeldInfo GetEfisTarifoptimierung(bool pruefen)
        {
            BT_Produkt produkt = BavProdukt();
            BT_Elementarprodukt referenzver = produkt.GetHauptVersicherung();
            BT_Zusage zusage = produkt.BAV.Zusage;
            BT_TarifOptimierung tarifOptimierung = GetTarifOptimierung(false);
            BT_Person person = VersichertePerson;

            if (tarifOptimierung != null)
            {
                if (referenzver.Tarifgeneration != BT_LebenBasis.AktuelleTarifgeneration)
                    referenzver.Tarifgeneration = AktuelleTarifgeneration;
                BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeTop", "Tarifoptimierung");
                BT_ErfassungsfeldInfo<string> efiTarifartTop = BT_BavEFIs.TarifartTop(produkt, person);
                // The tariff type field is marked Aktualisiert and defaults to TopKonventionell.
                efiTarifartTop.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                efiTarifartTop.AddTo(erfassungsfeldInfo, GetWertEfiTarifoptimierung, BT_TarifArtInfo.TopKonventionell.Schluessel, SetWertEfiTarifoptimierung, true);
                GetEfiTarifstufe(produkt, person, null).AddTo(erfassungsfeldInfo, GetWertEfiTarifoptimierung, SetWertEfiTarifoptimierung, true);
                BT_ErfassungsfeldInfo<DateTime?> efiVersicherungsbeginn = BLLebenOF.GetVersicherungsbeginnEFI(produkt);
                efiVersicherungsbeginn.AddTo(erfassungsfeldInfo, GetWertEfiTarifoptimierung, efiVersicherungsbeginn.StandardWert, SetWertEfiTarifoptimierung, true);
                BT_BavEFIs.ZahlweisePensionszusageTop(person.HatStatusRentner()).AddTo(erfassungsfeldInfo, GetWertEfiTarifoptimierung, SetWertEfiTarifoptimierung, true);
                // The contribution-duration questions are shown only when the optimization has a
                // contribution that is not a single payment (Einmalig_6).
                if (tarifOptimierung.Beitrag != null && tarifOptimierung.Beitrag.Zahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    BT_ErfassungsfeldInfo<bool?> beitragszahlungsdauerJaNein = BT_BavEFIs.BeitragszahlungsdauerJaNein();
                    if (beitragszahlungsdauerJaNein != null)
                        beitragszahlungsdauerJaNein.AddTo(erfassungsfeldInfo, GetWertEfiTarifoptimierung, SetWertEfiTarifoptimierung, true);
                    bool? wert = beitragszahlungsdauerJaNein.Wert;
                    // This condition is equivalent to wert == true, so a null answer counts as no
                    // and the years field is not added.
                    if ((wert.GetValueOrDefault() == true ? wert.HasValue : false))
                    {
                        BT_ErfassungsfeldInfo<int?> beitragszahlungsdauerJahre = BT_BavEFIs.BeitragszahlungsdauerJahre(zusage);
                        if (beitragszahlungsdauerJahre != null)
                            beitragszahlungsdauerJahre.AddTo(erfassungsfeldInfo, GetWertEfiTarifoptimierung, SetWertEfiTarifoptimierung, true);
                    }
                }
                // The tariff selection group is always added. The settings group is added only
                // when its builder returns one.
                BT_ErfassungsfeldInfo efiTarifauswahl = GetEfisTarifauswahl();
                erfassungsfeldInfo.Add(efiTarifauswahl);
                BT_ErfassungsfeldInfo efisTarifoptimierungEinstellung = GetEfisTarifoptimierungEinstellung(true, pruefen);
                if (efisTarifoptimierungEinstellung != null) erfassungsfeldInfo.Add(efisTarifoptimierungEinstellung);
                // Occupation, occupation group and scoring questions are needed only for
                // non-pensioners who have either a BU premium waiver in the optimization or an
                // invalidity provision on the commitment.
                if (!person.HatStatusRentner() && ((tarifOptimierung.Bu != null && tarifOptimierung.Bu.Beitragsbefreiung == true) || zusage.HatInvalidenversorgung()))
                {
                    AddBerufsstandEfi(efisTarifoptimierungEinstellung);
                    AddBerufEfi(efisTarifoptimierungEinstellung, person);
                    BLLebenOF.BerufsgruppenScoringWeitereFragenHinzufuegen(efisTarifoptimierungEinstellung, referenzver, person, pruefen, true);
                }
                else
                {
                    // In every other case, the person's occupation and non-smoker status are
                    // cleared, so values from an earlier pass do not remain.
                    person.SetBeruf(null);
                    person.SetNichtraucher(null);
                }
                return erfassungsfeldInfo;
            }
            return null;
        }

        /// <summary>
        /// Returns null unless both the commitment and the tariff optimization exist. Unlike the
        /// other builders, it tolerates a missing insured person and treats that person as not
        /// retired with no occupational status.
        /// </summary>
        private BT_ErfassungsfeldInfo GetEfisAusgestaltungOptimierung()
        {
            BT_Zusage zusage = GetZusage(false);
            BT_TarifOptimierung tarifOptimierung = GetTarifOptimierung(false);
            if (zusage != null && tarifOptimierung != null)
            {
                BT_Person person = VersichertePerson;
                BT_ST_Berufsstatus? berufsstatus = person == null ? null : person.GetBerufsstatus();
                BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAusgestaltungOptimierung", "Ausgestaltung Optimierung");
                // Primäres Ziel der Rückdeckung
                BT_ErfassungsfeldFabrik.InfoComboBox("AusfinanzierungsArt", "Primäres Ziel der Rückdeckung", BT_AusfinanzierungArtInfo.GetAuswahlliste(berufsstatus))
                    .AddTo(erfassungsfeldInfo, GetWertEfiAusgestaltungOptimierung, BT_AusfinanzierungArtInfo.Altersleistung.Schluessel, SetWertEfiAusgestaltungOptimierung, true);
                // Art der Rückdeckung
                BT_AltersVersorgung altersVersorgung = zusage.GetVersorgung<BT_AltersVersorgung>(false);
                BT_WitwenVersorgung witwenVersorgung = zusage.GetVersorgung<BT_WitwenVersorgung>(false);
                // The choice of reinsurance types depends on pensioner status and on the age and
                // widow provisions present on the commitment. The default is Barwert6a.
                BT_ErfassungsfeldFabrik.InfoComboBoxUpdate("ArtderRueckdeckung", "Art der Rückdeckung", BT_ArtDerRueckdeckungInfo.GetAuswahllisteArtDerRueckdeckung(person != null && person.HatStatusRentner(), altersVersorgung, witwenVersorgung))
                    .AddTo(erfassungsfeldInfo, GetWertEfiAusgestaltungOptimierung, BT_ArtDerRueckdeckungInfo.Barwert6a.Schluessel, SetWertEfiAusgestaltungOptimierung, true);
                // Ende des Finanzierungszeitraums
                BT_ErfassungsfeldInfo<string> efiEndeRueckdeckung = BT_ErfassungsfeldFabrik.InfoComboBox("EndeRueckdeckung", "Ende des Finanzierungszeitraums", BT_AblaufRueckdeckungInfo.GetListe(person, zusage));
                // The end-of-financing field is built from a list that depends on the person and
                // the commitment. It is marked Aktualisiert and defaults to Fruehestens.
                efiEndeRueckdeckung.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                efiEndeRueckdeckung.AddTo(erfassungsfeldInfo, GetWertEfiAusgestaltungOptimierung, BT_AblaufRueckdeckungInfo.Fruehestens.Schluessel, SetWertEfiAusgestaltungOptimierung, true);
                // The type is derived from the tariff optimization itself, not from the combo
                // field. Only when it is Barwert253 are the heading and the three assumption
                // fields (interest, dynamic accrual, pension dynamics) appended.
                BT_ArtDerRueckdeckungInfo artDerRueckdeckungOebl = BT_ArtDerRueckdeckungInfo.Create(tarifOptimierung);
                if (artDerRueckdeckungOebl != null && artDerRueckdeckungOebl.Art == BT_ST_TopArt.Barwert253)
                {
                    BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("UeberschriftBarwerte", "Annahme der Firma zur Entwicklung der Pensionszusage").AddTo(erfassungsfeldInfo);
                    BT_BavEFIs.KalkulatorischeVerzinsung().AddTo(erfassungsfeldInfo, GetWertEfiAusgestaltungOptimierung, SetWertEfiAusgestaltungOptimierung, true);
                    BT_BavEFIs.DynamischeAnwartschaftsphase().AddTo(erfassungsfeldInfo, GetWertEfiAusgestaltungOptimierung, SetWertEfiAusgestaltungOptimierung, true);
                    BT_BavEFIs.Rentendynamik().AddTo(erfassungsfeldInfo, GetWertEfiAusgestaltungOptimierung, SetWertEfiAusgestaltungOptimierung, true);
                }
                return erfassungsfeldInfo;
            }
            return null;
        }
        #endregion
    }
}
