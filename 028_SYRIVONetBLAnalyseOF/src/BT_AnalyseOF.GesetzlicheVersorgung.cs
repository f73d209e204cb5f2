/*
 * Builds and serves the input fields for the desired start of retirement, the statutory pension
 * and, for public-service staff, the supplementary pension, and writes entered values back into
 * the person's analysis partner data. The AddEfis methods create the field tree and attach the
 * private Get and Set methods to each field as read and write callbacks. Each callback dispatches
 * on the field's Schluessel. Writes are routed through SetWertVorhandeneVersorgung, which recurses
 * into field groups. When retirement-start or pension-rule values of a Beamter change, it sets the
 * shared flag SindBeamtendatenGeaendert, which triggers a BrainForce run and is then reset.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.CytaVio;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Beginn Rentenversorgung
        /// <summary>
        /// Adds three fields under gruppeVersorgung: the kind of desired retirement start, the
        /// start date and the start age. Both the kind and the age write through
        /// SetWertVorhandeneVersorgung.
        /// </summary>
        protected void AddEfisRentenBeginn(BT_Person person, BT_ErfassungsfeldInfo gruppeVersorgung)
        {
            BT_ErfassungsfeldInfo<string> rentenbeginnArt = BT_AnalyseEfiFactory.GewuenschterRentenbeginn(person);
            rentenbeginnArt.AddTo(gruppeVersorgung, person, GetWertRentenBeginn, SetWertVorhandeneVersorgung);
            BT_ErfassungsfeldInfo<DateTime?> eiDatum = BT_AnalyseEfiFactory.RenteBeginnDatum;
            eiDatum.AddTo(gruppeVersorgung, person, GetWertRentenBeginn);
            BT_ErfassungsfeldInfo<int?> eiAlter = BT_AnalyseEfiFactory.RenteBeginnAlter;
            // The age bounds come from the BrainForce result ages only for a Beamter who has at
            // least one result. For example, result ages 62, 65 and 67 give Min 62 and Max 67, and
            // that Max is also passed to AddTo. Otherwise Min and Max keep the factory's values.
            if (person.IstBeamter() && person.Berufstaetigkeit != null && person.Berufstaetigkeit.Besoldungsdaten != null &&
                 person.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter().Any())
            {
                eiAlter.Min = person.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter().Min(x => x.AlterJahre);
                eiAlter.Max = person.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter().Max(x => x.AlterJahre);
            }
            eiAlter.AddTo(gruppeVersorgung, person, GetWertRentenBeginn, eiAlter.Max, SetWertVorhandeneVersorgung);

            BT_AnalysePartnerDaten analPatnerDaten = person.GetAnalysePartnerDaten();
            // If the preset start is given as a year or a month, date and age are only displayed.
            // Otherwise both are flagged as needing an update.
            if (analPatnerDaten != null && (analPatnerDaten.GewuenschterRentenbeginnVorgabe == BT_ST_RentenBeginn.Jahr ||
                analPatnerDaten.GewuenschterRentenbeginnVorgabe == BT_ST_RentenBeginn.Monat))
            {
                eiAlter.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                eiDatum.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            else
            {
                eiDatum.UpdateNoetig = true;
                eiAlter.UpdateNoetig = true;
            }
        }
        #endregion

        #region Gesetzliche Rentenversorgung
        /// <summary>
        /// Builds the statutory pension group with its mode selector and amount fields. The labels
        /// depend on whether the person is a Beamter, in public service or neither.
        /// </summary>
        protected void AddEfisGesetzlicheVersorgung(BT_Person person, BT_ErfassungsfeldInfo gruppeVersorgung)
        {
            BT_ErfassungsfeldInfo eiVersorgung = BT_AnalyseEfiFactory.GruppeGesetzlicheVersorgung;
            eiVersorgung.AddTo(gruppeVersorgung);

            BT_ErfassungsfeldInfo<string> vorgabeArt = BT_AnalyseEfiFactory.VorgabeArt(person);
            vorgabeArt.AddTo(eiVersorgung, person, GetWertGesetzlicheVersorgung, SetWertEfiGesetzlicheVersorgung);

            // These are the defaults for employees. A Beamter gets different disability, old-age
            // and survivor labels, while public service only changes the old-age label. The
            // half-pension label is never changed because Beamte do not get that field.
            var textDu = "Volle Erwerbsminderungsrente";
            var textHu = "Halbe Erwerbsminderungsrente";
            var textAlter = "Höhe Ihrer künftigen Regelaltersrente";
            var textTod = "Hinterbliebenenschutz (Witwen-/Witwerrente und evtl. Halbwaisenrente)";
            if (person.IstBeamter())
            {
                textDu = "Ruhegehalt bei Dienstunfähigkeit";
                textAlter = "Pension im Alter";
                textTod = "Hinterbliebenenschutz (Witwen-/Witwerversorgung und evtl. Halbwaisenrente)";
            }
            else if (person.IstOeffentlicherDienst())
            {
                textAlter = "Monatliche gesetzliche Rente";
            }
            var eiDu = BT_ErfassungsfeldFabrik.InfoDecimalEuro("RenteBu", textDu);
            var eiHu = BT_ErfassungsfeldFabrik.InfoDecimalEuro("RenteBuHalb", textHu);
            var eiAlter = BT_ErfassungsfeldFabrik.InfoDecimalEuro("RenteAlter", textAlter);
            var eiTod = BT_ErfassungsfeldFabrik.InfoDecimalEuro("RenteTod", textTod);
            // The survivor amount is always display-only, whatever the entry mode.
            eiTod.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            var naeherungErfassung = BT_NaeherungErfassungInfo.CreateGrvAlterBU(person.GetAnalysePartnerDaten());
            // With any approximation mode other than NaeherungErfassung816, the statutory pension
            // is computed first and all amounts become display-only. With no mode, or with 816,
            // the disability and old-age amounts stay editable.
            if (naeherungErfassung != null && naeherungErfassung.NaeherungErfassung != BT_ST_NaeherungErfassung.NaeherungErfassung816)
            {
                BerechneGesetzlicheVersorgung(person, null, null);
                eiDu.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                eiHu.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                eiAlter.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                eiTod.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            eiDu.AddTo(eiVersorgung, person, GetWertGesetzlicheVersorgung, SetWertEfiGesetzlicheVersorgung);
            if (!person.IstBeamter())
            {
                eiHu.AddTo(eiVersorgung, person, GetWertGesetzlicheVersorgung, SetWertEfiGesetzlicheVersorgung);
            }

            // Only employees in mode 816 get the extra field for the future old-age pension
            // without insurance periods. Because of the call order, it sits between the
            // half-pension field and the old-age field.
            if (person.IstAngestellt() && naeherungErfassung != null && naeherungErfassung.NaeherungErfassung == BT_ST_NaeherungErfassung.NaeherungErfassung816)
            {
                BT_AnalyseEfiFactory.KuenftigeAltersrenteOhneVersicherungszeit.AddTo(
                    eiVersorgung, person, GetWertGesetzlicheVersorgung, SetWertEfiGesetzlicheVersorgung);
            }
            eiAlter.AddTo(eiVersorgung, person, GetWertGesetzlicheVersorgung, SetWertEfiGesetzlicheVersorgung);
            eiTod.AddTo(eiVersorgung, person, GetWertGesetzlicheVersorgung, SetWertEfiGesetzlicheVersorgung);

            // Public-service staff get a separate supplementary-pension group beside the statutory
            // group, not inside it. Its three amounts are display-only and are added with a getter
            // only.
            if (person.IstOeffentlicherDienst())
            {
                var eiZusatzVersorgung = BT_AnalyseEfiFactory.GruppeZusatzversorgung;
                eiZusatzVersorgung.AddTo(gruppeVersorgung);

                var eiZusatzVersorgungRenteDu = BT_ErfassungsfeldFabrik.InfoDecimalEuro("RenteBuOeffentlicherDienst", textDu);
                eiZusatzVersorgungRenteDu.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                eiZusatzVersorgungRenteDu.AddTo(eiZusatzVersorgung, GetWertZusatzVersorgung);

                var eiZusatzVersorgungRenteAlter = BT_ErfassungsfeldFabrik.InfoDecimalEuro("RenteAlterOeffentlicherDienst", textAlter);
                eiZusatzVersorgungRenteAlter.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                eiZusatzVersorgungRenteAlter.AddTo(eiZusatzVersorgung, GetWertZusatzVersorgung);

                var eiZusatzVersorgungRenteTod = BT_ErfassungsfeldFabrik.InfoDecimalEuro("RenteTodOeffentlicherDienst", textTod);
                eiZusatzVersorgungRenteTod.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                eiZusatzVersorgungRenteTod.AddTo(eiZusatzVersorgung, GetWertZusatzVersorgung);

            }
        }
        #endregion

        #region Get
        /// <summary>
        /// Returns the stored value for one retirement-start field, or null when the field or the
        /// partner data is missing or the key is unknown.
        /// </summary>
        private object GetWertRentenBeginn(
            BT_ErfassungsfeldInfo efi,
            object personObj)
        {
            if (efi == null)
            {
                return null;
            }
            var person = personObj as BT_Person;
            var pd = person.GetAnalysePartnerDaten();
            if (pd == null)
            {
                return null;
            }
            switch (efi.Schluessel)
            {
                case "RenteBeginnVorgabeArt":
                    var rbi = BT_RentenBeginnInfo.Create(person);
                    if (rbi != null)
                    {
                        // Returns the enum name as text. If no info can be created, the break
                        // falls through to the final null.
                        return rbi.RentenBeginnArt.ToString();
                    }
                    break;
                case "RenteBeginnDatum":
                    return pd.GewuenschterRentenbeginn_DateTime;
                case "RenteBeginnAlter":
                    return pd.GewuenschtesRentenbeginnAlter;
                default:
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Reads the statutory values for one field. Amounts are gross values per kind of
        /// provision, and the mode is returned as the enum name or as null.
        /// </summary>
        private object GetWertGesetzlicheVersorgung(BT_ErfassungsfeldInfo efi, object personObj)
        {
            var analysePartnerDaten = (personObj as BT_Person).GetAnalysePartnerDaten();
            if (analysePartnerDaten == null || efi == null)
            {
                return null;
            }
            switch (efi.Schluessel)
            {
                case "VorgabeArt":
                    var naeherungErfassungInfo = BT_NaeherungErfassungInfo
                        .CreateGrvAlterBU(analysePartnerDaten);
                    return naeherungErfassungInfo != null &&
                           naeherungErfassungInfo.NaeherungErfassung != null
                        ? naeherungErfassungInfo.NaeherungErfassung.Value.ToString()
                        : null;
                case "RenteBu":
                    return analysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                case "RenteBuHalb":
                    return analysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente);
                case "RenteAlter":
                    return analysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
                case "RenteTod":
                    return analysePartnerDaten.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod);
                case "BisherigeRentenanwartschaft":
                    // The previous entitlement is read from the old-age entry of the statutory
                    // provision.
                    return analysePartnerDaten.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter).BisherigeRentenanwartschaft;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Always reads the customer's analysis data, because the callback gets no person.
        /// Disability and survivor amounts fall back to 0 when no supplementary provision of that
        /// kind exists, whereas old age uses the weighted gross value.
        /// </summary>
        private object GetWertZusatzVersorgung(BT_ErfassungsfeldInfo efi)
        {
            var analysePartnerDaten = AnalysePartnerDatenKunde;
            if (analysePartnerDaten == null || efi == null)
            {
                return null;
            }
            switch (efi.Schluessel)
            {
                case "RenteBuOeffentlicherDienst":
                    return analysePartnerDaten
                        .GetVorhandenVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD)?.Wert ?? 0;
                case "RenteAlterOeffentlicherDienst":
                    return analysePartnerDaten
                        .GetWertVorhandeneVersorgung(BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD, BT_GewichteterWert.Brutto, BT_ST_Versorgungsart.Alter);
                case "RenteTodOeffentlicherDienst":
                    return analysePartnerDaten
                        .GetVorhandenVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD)?.Wert ?? 0;
                default:
                    return null;
            }
        }
        #endregion

        #region Set
        /// <summary>
        /// Each child of the tab expander is handed on to SetWertGesetzlicheRenten, which looks one
        /// level further down for the person groups.
        /// </summary>
        public void SetTabGesetzlicheRenten(BT_ErfassungsfeldInfo expander)
        {
            foreach (var efi in expander.KindInfos)
            {
                SetWertGesetzlicheRenten(efi);
            }
        }

        public void SetWertGesetzlicheRenten(BT_ErfassungsfeldInfo efiExpanderRente)
        {
            foreach (BT_ErfassungsfeldInfo efi in efiExpanderRente.KindInfos)
            {
                if (efi.Schluessel.StartsWith("GruppeVersorgung"))
                {
                    // The person is taken from the key suffix. For example,
                    // "GruppeVersorgungKunde" gives "Kunde" and selects KundeAlsPerson, while
                    // "...Partner" selects EhegatteBzwLebenspartner. Any other suffix is ignored.
                    var personArt = efi.Schluessel.Substring("GruppeVersorgung".Length);
                    if (personArt == BT_PersonArt.Kunde.ToString())
                    {
                        SetWertEfiGesetzlicheRenten(efi, this.KundeAlsPerson);
                    }
                    else if (personArt == BT_PersonArt.Partner.ToString())
                    {
                        SetWertEfiGesetzlicheRenten(efi, this.EhegatteBzwLebenspartner);
                    }
                }

            }
        }

        /// <summary>
        /// Writes every child field of one person's pension group through the general setter, so
        /// group keys there recurse further.
        /// </summary>
        public void SetWertEfiGesetzlicheRenten(
            BT_ErfassungsfeldInfo efiGruppeRente,
            BT_Person person)
        {
            foreach (BT_ErfassungsfeldInfo efi in efiGruppeRente.KindInfos)
            {
                SetWertVorhandeneVersorgung(efi, person);
            }
        }

        private void SetWertGesetzlicheVersorgung(
            BT_ErfassungsfeldInfo expander,
            object personObj)
        {
            foreach (BT_ErfassungsfeldInfo efi in expander.KindInfos)
            {
                if (efi == null ||
                    efi.IstNurAnzeige() ||
                    efi.IstSetterNichtAufrufen())
                {
                    return;
                }
                SetWertEfiGesetzlicheVersorgung(efi, personObj);
            }
        }

        /// <summary>
        /// Writes one statutory field. If the person has no analysis data yet, new customer data is
        /// created and used instead.
        /// </summary>
        private void SetWertEfiGesetzlicheVersorgung(
            BT_ErfassungsfeldInfo efi,
            object personObj)
        {
            var person = personObj as BT_Person;
            var analysePartnerDaten = person.GetAnalysePartnerDaten();
            if (analysePartnerDaten == null)
            {
                analysePartnerDaten = NeueAnalysePartnerDatenKunde();
            }
            switch (efi.Schluessel)
            {
                case "VorgabeArt":
                    // The chosen mode text is written first, so that CreateGrvAlterBU below reads
                    // the new mode.
                    BT_NaeherungErfassungInfo.FuelleBiproGrv(
                        analysePartnerDaten, efi.WertText());
                   if (efi.IstAktualisiert())
                    {
                        var naeherungErfassungInfo = BT_NaeherungErfassungInfo
                        .CreateGrvAlterBU(analysePartnerDaten);
                        // When the mode changes to Keine, the disability, half-pension and old-age
                        // siblings are marked so that their setters are skipped. The loop in
                        // SetWertGesetzlicheVersorgung checks this mark through
                        // IstSetterNichtAufrufen.
                        if (naeherungErfassungInfo != null &&
                                naeherungErfassungInfo.NaeherungErfassung == BT_ST_NaeherungErfassung.Keine)
                        {
                            efi.SetGeschwisterInfoSetterNichtAufrufen("RenteBu");
                            efi.SetGeschwisterInfoSetterNichtAufrufen("RenteBuHalb");
                            efi.SetGeschwisterInfoSetterNichtAufrufen("RenteAlter");
                        }
                    }
                    break;
                case "RenteBu":
                    // The decimal value of the field is stored as the statutory pension for the
                    // matching kind of provision, and the same pattern applies to the cases below.
                    analysePartnerDaten.SetGesetzlicheRente(BT_ST_Versorgungsart.Berufsunfaehigkeit, efi.WertDezimal());
                    break;
                case "RenteBuHalb":
                    analysePartnerDaten.SetGesetzlicheRente(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente, efi.WertDezimal());
                    break;
                case "RenteAlter":
                    analysePartnerDaten.SetGesetzlicheRente(BT_ST_Versorgungsart.Alter, efi.WertDezimal());
                    break;
                case "RenteTod":
                    analysePartnerDaten.SetGesetzlicheRente(BT_ST_Versorgungsart.Tod, efi.WertDezimal());
                    break;
                case "BisherigeRentenanwartschaft":
                    analysePartnerDaten.SetBisherigeRentenanwartschaft(efi.WertDezimal());
                    break;
                case "GrpGesetzlicheVersorgung":
                case "GruppeZusatzversorgung":
                    // Group keys recurse: each child is treated as an expander, so it is the
                    // grandchildren that reach this switch.
                    foreach (var kind in efi.KindInfos)
                    {
                        SetWertGesetzlicheVersorgung(kind, person);
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Set Versorgungsbedarf und Beginn
        /// <summary>
        /// This is the common write callback for retirement start and provision groups. Unknown
        /// keys change no data but still reach the BrainForce check below.
        /// </summary>
        protected void SetWertVorhandeneVersorgung(BT_ErfassungsfeldInfo efi, object personObj)
        {
            if (efi == null)
            {
                return;
            }
            var person = personObj as BT_Person;
            if (person.GetAnalysePartnerDaten() == null)
            {
                NeueAnalysePartnerDatenKunde();
            }
            switch (efi.Schluessel)
            {
                case "RenteBeginnVorgabeArt":
                    {
                        var text = efi.WertText();
                        BT_RentenBeginnInfo.FuelleBipro(text, person);
                        // Only the two pension-rule choices mark the Beamter data as changed.
                        // Other start kinds are stored without triggering a recalculation.
                        if (text == BT_RentenBeginnInfo.PensionRegelalter.Schluessel ||
                            text == BT_RentenBeginnInfo.PensionFruehestMoeglich.Schluessel)
                        {
                            SindBeamtendatenGeaendert = true;
                        }
                        break;
                    }
                case "RenteBeginnDatum":
                case "RenteBeginnAlter":
                    SetWertRenteBeginn(efi, person);
                    SindBeamtendatenGeaendert = true;
                    break;
                case "GrpGesetzlicheVersorgung":
                case "GrpKndVersorgung":
                    SetWertGesetzlicheVersorgung(efi, person);
                    break;
                // Private and occupational pension groups are handed to SetWertVersorgungen, which
                // gets only the field and not the person.
                case "GrpBav":
                case "GrpPrivateVersorgung":
                    SetWertVersorgungen(efi);
                    break;
            }

            // If the person is not a Beamter or the data needed for BrainForce is not complete,
            // the flag stays set, so a later call can still trigger the run.
            if (SindBeamtendatenGeaendert &&
                person.IstBeamter() &&
                BT_BeamtenPruefung.DatenFuerBrainForceRechnungBelegt(person))
            {
                // wenn die Beamtendaten geändert werden, muss die BrainForce gerechnet werden
                new BT_BrainForceRechner(Daten).RufeBrainForceAuf(person, DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
                SindBeamtendatenGeaendert = false;
            }
        }

        /// <summary>
        /// Reads the date and age siblings, but only if the field has a parent. An updated age wins
        /// over the date: it is stored and the person then recomputes the desired start from it.
        /// Otherwise the date field's value is stored directly.
        /// </summary>
        private void SetWertRenteBeginn(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
            BT_ErfassungsfeldInfo datum = null, alter = null;
            if (efi.ElternInfo != null)
            {
                datum = efi.SucheEindeutigeGeschwisterInfo("RenteBeginnDatum");
                alter = efi.SucheEindeutigeGeschwisterInfo("RenteBeginnAlter");
            }
            if (alter != null && alter.IstAktualisiert())
            {
                alter.AddKennzeichen(BT_Kennzeichen.Personenbezogen);
                person.GetAnalysePartnerDaten().GewuenschtesRentenbeginnAlter = alter.WertZahl();
                person.BerechneGewuenschterRentenBeginnAusAlter();
            }
            else if (datum != null)
            {
                datum.AddKennzeichen(BT_Kennzeichen.Personenbezogen);
                person.GetAnalysePartnerDaten().GewuenschterRentenbeginn_DateTime = datum.WertDatum();
            }
            if (datum != null)
            {
                datum.AddKennzeichen(BT_Kennzeichen.Personenbezogen);
            }
            if (alter != null)
            {
                alter.AddKennzeichen(BT_Kennzeichen.Personenbezogen);
            }
        }
        #endregion

    }
}
