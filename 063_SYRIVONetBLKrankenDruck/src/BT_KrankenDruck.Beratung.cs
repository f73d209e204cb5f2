/*
 * Builds the print blocks for the consultation section. One method fills the conversation start
 * and end times, the insurer, place, date and three signature fields. It then picks one of two
 * layout variants, depending on whether any further participant is linked to a partner. The other
 * method fills the name, address, contact and IHK register fields of the current intermediary.
 * Both methods write into the instance fields werteListe and varWert. Each call starts a new list,
 * so the returned block keeps only the values built in that call.
 */
namespace SYRIVO.Net.BL.KrankenDruck
{
    #region Using
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.Global;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    #endregion

    /// <summary>
    /// Erzeugt die BTLayouts für die Beratung
    /// </summary>
    public partial class BT_KrankenDruck
    {
        #region BT7

        private BT_DruckInfo ErzeugeDauerUnterschriftenBeratung(BT_Beratung beratung, string versicherung, string datum)
        {
            // werteListe is an instance field, not a local. It is replaced here so that values
            // from earlier blocks don't end up in this one.
            werteListe = new List<BT_DruckVarWert>();
            // The custom format copies "U" and "r" unchanged and quotes "h", so 14:05 prints as
            // "14:05 Uhr". If beratung is null or it has no start time, the value is null.
            varWert = new BT_DruckVarWert("dauerVon", beratung == null || beratung.GespraechBeginn_DateTime.HasValue == false ? null : beratung.GespraechBeginn_DateTime.Value.ToString("HH:mm U'h'r")) { FeldBreite = 420, FeldName = "BB_dauerVon" };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("dauerBis", beratung == null || beratung.GespraechEnde_DateTime.HasValue == false ? null : beratung.GespraechEnde_DateTime.Value.ToString("HH:mm U'h'r")) { FeldBreite = 425, FeldName = "BB_dauerBis" };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("versicherung", versicherung);
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("Ort", Antragsort()) { FeldBreite = 420, FeldName = "BB_Ort" };
            werteListe.Add(varWert);
            // The current timestamp _jetzt is used only when datum is null. An empty string is
            // passed through unchanged.
            varWert = new BT_DruckVarWert("Datum", datum ?? _jetzt.ToString("dd.MM.yyyy")) { FeldBreite = 420, FeldName = "BB_Datum" };
            werteListe.Add(varWert);
            // The signature entries carry no value. They only name a form field and its tooltip,
            // so the printed form gets empty signature boxes.
            varWert = new BT_DruckVarWert("Unterschrift_Teilnehmer") { FeldName = "BT235B00XUnterschrift_Teilnehmer", FeldQuickInfo = "Gesprächsteilnehmer" };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("Unterschrift_WeitereTeilnehmer") { FeldName = "BT235B00XUnterschrift_WeitererTeilnehmer", FeldQuickInfo = "Weitere Gesprächsteilnehmer" };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("Unterschrift_Vermittler") { FeldName = "BT235B00XUnterschrift_Vermittler", FeldQuickInfo = "Vermittler" };
            werteListe.Add(varWert);
            // With no beratung, the code falls through to variant BT235B001.
            if (beratung != null)
            {
                // A further participant counts only if it is a BT_GespraechsPartner with a
                // non-blank PartnerID. Entries of other types or without an ID choose the layout
                // without the extra signature line.
                if (beratung.WeitereGespraechsTeilnehmer.OfType<BT_GespraechsPartner>().Any(w => !String.IsNullOrWhiteSpace(w.PartnerID)))
                {
                    return new BT_DruckInfo("BT235B000", werteListe) { VariantenNrInReport = 2350, Abstand = BT_BausteinAbstand.EineZeile };
                }
            }
            return new BT_DruckInfo("BT235B001", werteListe) { VariantenNrInReport = 2351, Abstand = BT_BausteinAbstand.EineZeile };
        }

        /// <summary>
        /// Erzeugt die Vermittlerdaten.
        /// </summary>
        private BT_DruckInfo ErzeugeVermittlerdatenBeratung()
        {
            // The list field is reset here just as in the signature block. The returned
            // BT_DruckInfo holds this new list.
            werteListe = new List<BT_DruckVarWert>();

            // The name is built straight from the partner without a null check, unlike the fields
            // that follow. It goes through Feldinhalt like the other values.
            varWert = new BT_DruckVarWert("nameVermittler", Feldinhalt(Util.Partnername(AktuellerVermittlerAlsPartner(), true))) { FeldBreite = 830, FeldName = "BB_nameVermittler" };
            werteListe.Add(varWert);
            // Every address and contact field below reads from this partner. Each one becomes null
            // when no current intermediary partner exists.
            var vermittlerPartner = this.AktuellerVermittlerAlsPartner();
            varWert = new BT_DruckVarWert("strasseVermittler", vermittlerPartner != null ? Feldinhalt(vermittlerPartner.StrasseMitHausnummer()) : null) { FeldBreite = 830, FeldName = "BB_strasseVermittle" };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("plzOrtVermittler", vermittlerPartner != null ? Feldinhalt(vermittlerPartner.PLZMitOrt()) : null) { FeldBreite = 830, FeldName = "BB_plzOrtVermittler" };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("eMailVermittler", vermittlerPartner != null ? Feldinhalt(vermittlerPartner.EMail()) : null) { FeldBreite = 420, FeldName = "BB_eMailVermittler" };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("telefon1Vermittler", vermittlerPartner != null ? Feldinhalt(vermittlerPartner.Telefon1()) : null) { FeldBreite = 420, FeldName = "BB_telefon1Vermittler" };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("telefon2Vermittler", vermittlerPartner != null ? Feldinhalt(vermittlerPartner.Telefon2()) : null) { FeldBreite = 420, FeldName = "BB_telefon2Vermittler" };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("faxVermittler", vermittlerPartner != null ? Feldinhalt(vermittlerPartner.Fax()) : null) { FeldBreite = 420, FeldName = "BB_faxVermittler" };
            werteListe.Add(varWert);
            var vermittler = this.AktuellerVermittlerAlsVermittler();
            // The register number comes from the intermediary record, not the partner record. It
            // is null when no such record exists.
            varWert = new BT_DruckVarWert("registerVermittler", vermittler != null ? Feldinhalt(this.AktuellerVermittlerAlsVermittler().IHKRegistrierungsnummer) : null) { FeldBreite = 420, FeldName = "BB_registerVermittler" };
            werteListe.Add(varWert);

            return new BT_DruckInfo("BT240B000", werteListe) { VariantenNrInReport = 2400, Abstand = BT_BausteinAbstand.EineZeile };
        }

        #endregion
    }
}
