/*
 * Writes the values entered on the Rückdeckung tab of the pension commitment calculator back into
 * the BiPRO product model. SetWertRueckdeckung walks the tab's top-level groups and dispatches
 * each one by its Schluessel to an expander handler, which forwards every child field to a
 * per-field setter; keys that match no case are ignored. On each call the per-field setters fetch
 * the Zusage, the tariff optimisation or the product, and then write the field's text, decimal,
 * number, date or bool value into it. Nested objects such as the balance, Beitrag, Dauer or
 * BarwertFirma are created only when they are missing. AddEfiAusfinanzierungsgrad registers a
 * funding-degree field with SetWertEfiAusfinanzierungsgrad as its writer, so later edits flow
 * through the same setter.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.BavBasis.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Bav.Auswahllisten;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    /// <summary>
    ///   Pensionszusagenrechner
    /// </summary>
	public partial class BT_PensionszusageRechner : BT_PensionszusageBasisOF
    {
		/// <summary>
		/// Hinzufügen eine Effiziensteinstiegsfeldes
		/// </summary>
        /// <param name="gruppe">Erfassungsgruppe, zu der das Erfassungsfeld hinzugefügt wird</param>
        /// <param name="efiAusfinanzierungsgrad">an die Gruppe hinzuzufügendes EFI</param>
        /// <param name="istBolz">Flag whether Bolz has been calculated</param>
        private void AddEfiAusfinanzierungsgrad(BT_ErfassungsfeldInfo gruppe, BT_ErfassungsfeldInfo<decimal?> efiAusfinanzierungsgrad, Boolean istBolz)
        {
            //Setting the default Ausfinanzierungsgrad to 100
            const int LeistungsGradArbeitgeber = 100;
            // When istBolz is true, the field is fixed at 100. The value is first written into the
            // matching Versorgung through SetWertEfiAusfinanzierungsgrad, so the model already
            // holds 100 before any user input, and the field is then marked deactivated.
            if (istBolz == true)
            {
                efiAusfinanzierungsgrad.Wert = LeistungsGradArbeitgeber;
                SetWertEfiAusfinanzierungsgrad(efiAusfinanzierungsgrad);
                efiAusfinanzierungsgrad.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }
            // This runs in both cases, so a fixed field is still added to the group.
            // GetWertEfiGewuenschteAusfinanzierung reads the field's value and
            // SetWertEfiAusfinanzierungsgrad writes it back.
            efiAusfinanzierungsgrad.AddTo(gruppe, GetWertEfiGewuenschteAusfinanzierung, SetWertEfiAusfinanzierungsgrad, true);
        }


        #region Setzen der Werte 

        /// <summary>
        /// Setzt die Werte 
        /// </summary>
        /// <param name="efiTab">EFIs, deren Inhaltswerte gesetzt werden sollen</param>
        private void SetWertRueckdeckung(BT_ErfassungsfeldInfo efiTab)
        {
            // Each group is handled by its Schluessel, and a group whose key matches no case is
            // skipped without error.
            foreach (var efi in efiTab.KindInfos)
            {
                switch (efi.Schluessel)
                {

                    case "Ausfinanzierungsgrad":
                        SetWertExpanderAusfinanzierungsgrad(efi);
                        break;

                    case "GruppeBisherigeRueckdeckung":
                        SetWertExpanderBisherigeRueckdeckung(efi);
                        break;

                    case "GruppeNeueRueckdeckung":
                        SetWertExpanderNeueRueckdeckung(efi);
                        break;

                    case "GruppeTop":
                        SetWertExpanderTarifoptimierung(efi);
                        break;

                    case "GruppeAusgestaltungOptimierung":
                        SetWertExpanderAusgestaltungOptimierung(efi);
                        break;

                    case "GruppeTarifvorgabe":
                        SetWertExpanderTarifvorgabe(efi);
                        break;

                    case "GruppeBuz":
                        // Buz groups have no expander handler, so each child field goes straight
                        // to SetWertBuz.
                        efi.KindInfos.ForEach(x => SetWertBuz(x));
                        break;

                    case "GruppeButtonZeile":
                        SetWertButtonzeile(efi);
                        break;
                }
            }
        }

        /// <summary>
        /// Like the other SetWertExpander methods, it only forwards each child field, in KindInfos
        /// order, to the matching per-field setter.
        /// </summary>
        private void SetWertExpanderAusfinanzierungsgrad(BT_ErfassungsfeldInfo efiExpander)
        {
            foreach (var efi in efiExpander.KindInfos)
            {
                SetWertEfiAusfinanzierungsgrad(efi);
            }
        }
        /// <summary>
        /// Copies the field's decimal into the Ausfinanzierungsgrad of the Versorgung chosen by the
        /// key: Altersleistung, Invalidenleistung or Hinterbliebenenleistung. GetVersorgung is
        /// called with false, and a null result ends the case, so the value is dropped when the
        /// Zusage has no Versorgung of that type. Any other key changes nothing.
        /// </summary>
        private void SetWertEfiAusfinanzierungsgrad(BT_ErfassungsfeldInfo efi)
        {
            var Zusage = GetZusage(true);

            switch (efi.Schluessel)
            {
                case "Altersleistung":
                    var vorgabeAltersvsercorgung = Zusage.GetVersorgung<BT_AltersVersorgung>(false);
                    if (vorgabeAltersvsercorgung == null) break;
                    vorgabeAltersvsercorgung.Ausfinanzierungsgrad = efi.WertDezimal();
                    break;

                case "Invalidenleistung":
                    var vorgabeInvversorgung = Zusage.GetVersorgung<BT_InvalidenVersorgung>(false);
                    if (vorgabeInvversorgung == null) break;
                    vorgabeInvversorgung.Ausfinanzierungsgrad = efi.WertDezimal();
                    break;

                case "Hinterbliebenenleistung":
                    var vorgabeWitwenversorgung = Zusage.GetVersorgung<BT_WitwenVersorgung>(false);
                    if (vorgabeWitwenversorgung == null) break;
                    vorgabeWitwenversorgung.Ausfinanzierungsgrad = efi.WertDezimal();
                    break;
            }
        }

        private void SetWertExpanderBisherigeRueckdeckung(BT_ErfassungsfeldInfo efiExpander)
        {
            foreach (var efi in efiExpander.KindInfos)
            {
                SetWertEfiBisherigeRueckdeckung(efi);
            }
        }
        /// <summary>
        /// Maps the fields of the previous-Rückdeckung expander onto the Zusage's
        /// BisherigeRueckdeckung list and its balance object. Several cases act only when an entry
        /// or the balance already exists, so the order in which the fields are applied matters.
        /// </summary>
        private void SetWertEfiBisherigeRueckdeckung(BT_ErfassungsfeldInfo efi)
        {
            var Produkt = BavProdukt();
            var Zusage = Produkt.GetZusage(true);

            switch (efi.Schluessel)
            {
                case "BisherigeRueckdeckungVorhanden":
                    // WertBool returns a nullable value that is handled by case true and default,
                    // so both false and a missing answer delete the previous Rückdeckung.
                    switch (efi.WertBool())
                    {
                        case true:
                            var vorgabebisrückdeckung = Zusage.BisherigeRueckdeckung;
                            // Entries are added only when none of that type exists yet, so
                            // answering yes again creates no duplicates. An Invaliden entry is not
                            // created here; it comes only through BuRente.
                            if (!vorgabebisrückdeckung.OfType<BT_AltersVersorgung>().Any())
                                vorgabebisrückdeckung.Add(new BT_AltersVersorgung());
                            if (!vorgabebisrückdeckung.OfType<BT_WitwenVersorgung>().Any())
                                vorgabebisrückdeckung.Add(new BT_WitwenVersorgung() { });
                            break;
                        default:
                            Zusage.LoescheBisherigeRueckdeckung();
                            break;
                    }
                    break;


                case "Altersleistung":
                    // The selected text is passed with the whole product to
                    // BT_ZahlungsweiseZugesagtLeistungInfo.FuelleBipro for the Alters type, and
                    // the Hinterbliebenen case does the same for the Witwen type.
                    BT_ZahlungsweiseZugesagtLeistungInfo.FuelleBipro<BT_AltersVersorgung>(efi.WertText(), Produkt, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);
                    break;

                case "AlterVorgabe":
                    var altDeckBetrag = efi.WertDezimal();
                    var vorgabeAltDeck = Zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(false);
                    if (vorgabeAltDeck == null) break;
                    vorgabeAltDeck.Betrag = altDeckBetrag;

                    // The amount is always stored on the existing Alters entry. It is mirrored
                    // into the balance's Ablaufleistung only when a balance exists and the payout
                    // is Kapitalwahlrecht. For example, 50000 with Kapitalwahlrecht sets both
                    // values to 50000, while with Rente the Ablaufleistung keeps its previous
                    // value.
                    if (!Zusage.HatBilanzBisherigeRueckdeckung()) break;
                    if (vorgabeAltDeck.Auszahlungsweise != BT_ST_Zahlungsweise.Kapitalwahlrecht) break;
                    Zusage.BilanzBisherigeRueckdeckung.Ablaufleistung = altDeckBetrag;
                    break;

                case "EndalterBisherigeRueckdeckung":
                    var endalter = Zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(false);
                    if (endalter == null) break;
                    endalter.Endalter = efi.WertZahl();
                    break;

                case "BuRente":
                    // A BU pension of exactly 0 removes every Invaliden entry from the list. Any
                    // other value gets an entry through GetBisherigeRueckdeckung(true), sets its
                    // amount and fixes its payout to Rente.
                    if (efi.WertDezimal() == 0)
                    {
                        Zusage.BisherigeRueckdeckung.RemoveAll(x => x is BT_InvalidenVersorgung);
                    }
                    else {
                        var BtInv = Zusage.GetBisherigeRueckdeckung<BT_InvalidenVersorgung>(true);
                        BtInv.Betrag = efi.WertDezimal();
                        BtInv.Auszahlungsweise = BT_ST_Zahlungsweise.Rente;
                    }
                    break;

                case "Hinterbliebenen":
                    BT_ZahlungsweiseZugesagtLeistungInfo.FuelleBipro<BT_WitwenVersorgung>(efi.WertText(), Produkt, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);
                    break;

                case "HinterbliebenenVorgabe":
                    var vorgabeHinterbliebenenrente = Zusage.GetBisherigeRueckdeckung<BT_WitwenVersorgung>(false);
                    if (vorgabeHinterbliebenenrente == null) break;
                    vorgabeHinterbliebenenrente.Betrag = efi.WertDezimal();
                    break;

                case "BisherigeRueckdeckungBilanz":
                    var BilanzBoolWert = efi.WertBool();
                    var akvers = Zusage.GetBisherigeRueckdeckung<BT_AltersVersorgung>(false);
                    // A null answer from WertBool matches neither case here, so the balance and
                    // the Endalter stay unchanged when no answer is given.
                    switch (BilanzBoolWert)
                    {
                        case true:
                            // An existing balance is kept, so Aktivwert or Beitrag values entered
                            // earlier survive. The Alters amount is copied to Ablaufleistung on
                            // the same Kapitalwahlrecht condition used by AlterVorgabe.
                            if (Zusage.BilanzBisherigeRueckdeckung == null)
                                Zusage.BilanzBisherigeRueckdeckung = new BT_Bilanz();

                            if (akvers == null) break;
                            if (akvers.Auszahlungsweise != BT_ST_Zahlungsweise.Kapitalwahlrecht) break;
                            Zusage.BilanzBisherigeRueckdeckung.Ablaufleistung = akvers.Betrag;
                            break;
                        case false:
                            // Turning the balance off also clears the Endalter of the Alters
                            // entry, so an end age set through EndalterBisherigeRueckdeckung does
                            // not outlive the balance.
                            Zusage.BilanzBisherigeRueckdeckung = null;
                            if (akvers == null) break;
                            akvers.Endalter = null;
                            break;
                    }
                    break;

                case "Aktivwert":
                    // Aktivwert, Ablaufleistung, Jahresbeitrag and Beitragsende are written only
                    // when a balance exists, for example one created by
                    // BisherigeRueckdeckungBilanz. Without a balance the input is dropped.
                    if (Zusage.BilanzBisherigeRueckdeckung == null) break;
                    var AktivwObj = Zusage.BilanzBisherigeRueckdeckung;

                    AktivwObj.LetzterAktivwert = efi.WertDezimal();
                    break;

                case "Ablaufleistung":
                    if (Zusage.BilanzBisherigeRueckdeckung == null) break;
                    var AblLeistungsObj = Zusage.BilanzBisherigeRueckdeckung;
                    AblLeistungsObj.Ablaufleistung = efi.WertDezimal();
                    break;

                case "Jahresbeitrag":
                    if (Zusage.BilanzBisherigeRueckdeckung == null) break;
                    var BbiObj = Zusage.BilanzBisherigeRueckdeckung;
                    // Beitrag is created on first use and shared by Jahresbeitrag and
                    // Beitragsende, so either field may be applied first without losing the
                    // other's value.
                    if (BbiObj.Beitrag == null)
                        BbiObj.Beitrag = new BT_Beitrag();
                    BbiObj.Beitrag.Betrag = efi.WertDezimal();
                    break;

                case "Beitragsende":
                    if (Zusage.BilanzBisherigeRueckdeckung == null) break;
                    if (Zusage.BilanzBisherigeRueckdeckung.Beitrag == null)
                        Zusage.BilanzBisherigeRueckdeckung.Beitrag = new BT_Beitrag();
                    Zusage.BilanzBisherigeRueckdeckung.Beitrag.Ablauf_DateTime = efi.WertDatum();
                    break;
            }
        }
        
        private void SetWertExpanderNeueRueckdeckung(BT_ErfassungsfeldInfo efiExpander)
        {
            foreach (var efi in efiExpander.KindInfos)
            {
                SetWertEfiNeueRueckdeckung(efi);
            }
        }
        /// <summary>
        /// Only the GewuenschteRueckdeckung key is handled: its text goes with the product to
        /// BT_RueckdeckungsartInfo.FuelleBipro. Every other field in this expander is ignored.
        /// </summary>
        private void SetWertEfiNeueRueckdeckung(BT_ErfassungsfeldInfo efi)
        {
            var Produkt = BavProdukt();
            switch (efi.Schluessel)
            {
                case "GewuenschteRueckdeckung":
                    BT_RueckdeckungsartInfo.FuelleBipro(efi.WertText(), Produkt);
                    break;
            }
        }

        private void SetWertExpanderTarifoptimierung(BT_ErfassungsfeldInfo efiExpander)
        {
            foreach (var efi in efiExpander.KindInfos)
            {
                SetWertEfiTarifoptimierung(efi);
            }
        }

        /// <summary>
        /// Writes one tariff-optimisation field into the object returned by GetTarifOptimierung.
        /// The tariff-selection and preset subgroups are processed child by child, and the preset
        /// setter receives the same Top instance.
        /// </summary>
        private void SetWertEfiTarifoptimierung(BT_ErfassungsfeldInfo efi)
        {
            var Top = GetTarifOptimierung(false);
            var Produkt = BavProdukt();

            switch (efi.Schluessel)
            {
                case "TarifArt":
                    BT_TarifArtInfo.FuelleBipro(efi.WertText(), Top);
                    // Besides filling the tariff type, this case sets TarifauswahlVorbelegen, a
                    // flag this setter only ever sets to true.
                    TarifauswahlVorbelegen = true;
                    break;

                case "TarifStufe":
                    BT_TarifstufeInfo.FuelleBipro(efi.WertText(), Top);
                    break;

                case "Zahlweise":
                    BT_ZahlweiseInfo.FuelleBipro(efi.WertText(), Top);
                    break;

                case "Versicherungsbeginn":
                    Top.Beginn_DateTime = efi.WertDatum();
                    break;

                case "BeitragDauerJaNein":
                    // A missing answer counts as no. Answering no also discards any Dauer already
                    // entered, while the Beitrag object itself is kept.
                    BeitragszahldauerGewuenscht = efi.WertBool() ?? false;

                    if (BeitragszahldauerGewuenscht == false && Top.Beitrag != null)
                    {
                        Top.Beitrag.Dauer = null;
                    }
                    break;

                case "Beitragszahlungsdauer":
                    // Beitrag and Dauer are created only when absent, so values set elsewhere
                    // survive; for example, entering 20 yields Top.Beitrag.Dauer.LaufzeitJahre =
                    // 20.
                    if (Top.Beitrag == null)
                        Top.Beitrag = new BT_Beitrag();
                    if (Top.Beitrag.Dauer == null)
                        Top.Beitrag.Dauer = new BT_Dauer();
                    Top.Beitrag.Dauer.LaufzeitJahre = efi.WertZahl();
                    break;

                case "GruppeTopTarifauswahl":
                    foreach (var KindEfi in efi.KindInfos)
                        SetWertEfiTarifauswahl(KindEfi);
                    break;

                case "GruppeTopVoreinstellung":
                    foreach (var KindEfi in efi.KindInfos)
                        SetWertEfiTarifoptimierungEinstellung(KindEfi, Top);
                    break;
            }
        }

        private void SetWertExpanderAusgestaltungOptimierung(BT_ErfassungsfeldInfo efiExpander)
        {
            foreach (var efi in efiExpander.KindInfos)
            {
                SetWertEfiAusgestaltungOptimierung(efi);
            }
        }

        /// <summary>
        /// Writes the design settings of the optimisation into Top or into the Zusage, depending on
        /// the key. Both are fetched with true on every call, and most cases check for null before
        /// writing.
        /// </summary>
        private void SetWertEfiAusgestaltungOptimierung(BT_ErfassungsfeldInfo efi)
        {
            var Top = GetTarifOptimierung(true);
            var Zusage = GetZusage(true);
            
            switch (efi.Schluessel)
            {
                case "AusfinanzierungsArt":
                    if (Top == null) break;
                    BT_AusfinanzierungArtInfo.FuelleBipro(efi.WertText(), Top);
                    break;

                case "ArtderRueckdeckung":
                    if (Zusage == null) break;
                    BT_ArtDerRueckdeckungInfo.FuelleBipro(efi.WertText(), Zusage);
                    break;

                case "EndeRueckdeckung":
                    BT_AblaufRueckdeckungInfo.FuelleBipro(efi.WertText(), Zusage);
                    break;

                case "KalkVersinzung":
                    if (Zusage == null) break;
                    // The three Barwert cases share one BarwertFirma created on first use, so
                    // interest rate, accrual dynamics and pension dynamics can arrive in any order
                    // without overwriting each other.
                    if (Zusage.BarwertFirma == null)
                        Zusage.BarwertFirma = new BT_BarwertParameter();
                    Zusage.BarwertFirma.Zins = efi.WertDezimal();
                    break;

                case "DynAnwartschaftsphase":
                    if (Zusage == null) break;
                    if (Zusage.BarwertFirma == null)
                        Zusage.BarwertFirma = new BT_BarwertParameter();
                    Zusage.BarwertFirma.DynamikAnwartschaft = efi.WertDezimal();
                    break;

                case "Rentendyn":
                    if (Zusage == null) break;
                    if (Zusage.BarwertFirma == null)
                        Zusage.BarwertFirma = new BT_BarwertParameter();
                    Zusage.BarwertFirma.DynamikRente = efi.WertDezimal();
                    break;
            }
        }
        
        /// <summary>
        /// Forwards each child of the Tarifvorgabe expander to SetWertEfiTarifvorgabe.
        /// </summary>
        private void SetWertExpanderTarifvorgabe(BT_ErfassungsfeldInfo efiExpander)
        {
            foreach (var efi in efiExpander.KindInfos)
            {
                SetWertEfiTarifvorgabe(efi);
            }
        }

        #endregion
    }
}
