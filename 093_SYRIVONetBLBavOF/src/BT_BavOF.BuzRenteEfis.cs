/*
 * Builds the disability (BUZ) annuity input fields of a BAV product on one expander: benefit
 * level, percentage default, benefit end age, annuity end age, annuity amount type and default
 * annuity value. AddBuzRenteEfis creates each field through BT_LebenEfiFactory and trims its
 * choices and bounds by product, insured person, payment mode, user rights and pending entries in
 * post. It then attaches each field with GetWertBuz and SetWertBuz. The annuity end-age maximum is
 * narrowed in stages, then its minimum is set and EfiNurEinWert fixes the value when both bounds
 * meet. BuzEndalterVorbelegen copies a field maximum to the premium-waiver component once per set
 * flag.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF {
    /// <summary>
    /// Basisklasse für OF-Bildschirmsteuerung für das Modul BAV
    /// </summary>
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck {

        /// <summary>
        /// Fields are added in a fixed order because later fields read the Wert of the
        /// benefit-level field after it has been attached, and the end-age limits build on one
        /// another.
        /// </summary>
        private void AddBuzRenteEfis(BT_ErfassungsfeldInfo expanderBuz, BT_Produkt produkt, BT_Person vp, bool pruefen) {
            var hauptversicherung = produkt.GetHauptVersicherung();
            // arbeitskraft is null when the product has no BT_ArbeitskraftAbsicherung element; it
            // is still passed to MaxMtlBuRente further down.
            var arbeitskraft = produkt.Elementarprodukt.FirstOrDefault(x => x is BT_ArbeitskraftAbsicherung) as BT_ArbeitskraftAbsicherung;
            var bt_berufkriterien = BT_LebenBerufe.GetBerufkriterien(vp);
            var initialwert = new BT_Karenzzeit(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA), AlleBuzAuspraegungen).GetBuzKarenzzeit(produkt, vp);
            var zvsliste = BT_ZVSInfo.ZVSErlaubt(produkt, BlLeben.TarifBegrenzungen);

            var efiBuzLeistungsstufeRente = BT_LebenEfiFactory.BuzLeistungsstufeRenteEfi(produkt, vp, bt_berufkriterien, initialwert, ErlaubteBuzAuspraegungen, zvsliste, false, AktuellerBenutzer);
            // For the EM_EM variant the child infos are cleared and a warning is shown, but the
            // choice list itself is kept.
            if (arbeitskraft != null && arbeitskraft.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM) {
                efiBuzLeistungsstufeRente.KindInfos.Clear();
                efiBuzLeistungsstufeRente.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, null, "Nur bei der Comfort- und Standard-Variante möglich."));
            }
            var eintrittsalter = vp.GetEintrittsalterPerson(hauptversicherung);
            // The "abgekuerzt" choice disappears when LaufzeitJahre is above 40 (41 removes it, 40
            // keeps it) or when the implementation path is Pensionszusage; a null entry-age result
            // only lets the second condition count.
            if ((eintrittsalter != null && eintrittsalter.LaufzeitJahre > 40) || base.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionszusage) {
                efiBuzLeistungsstufeRente.AuswahlListe.RemoveAll(delegate(BT_AuswahlEintrag<string> x) { return x.Schluessel == "abgekuerzt"; }); //laufzeit zu hoch 
            }

            // With single payment the "garantiert" choice is removed.
            if (hauptversicherung.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) {
                efiBuzLeistungsstufeRente.AuswahlListe.RemoveAll(delegate(BT_AuswahlEintrag<string> x) { return x.Schluessel == "garantiert"; }); 
            }

            efiBuzLeistungsstufeRente.AddTo(expanderBuz, GetWertBuz, SetWertBuz, true);

            
            var efiBuzProzent = BT_LebenEfiFactory.BuzVorgabewertProzentEfi;
            // For any level other than "garantiert" the percentage field becomes optional and gets
            // the PDF button; for "garantiert" pension commitments with Bolz and a guaranteed
            // increase only the choice whose key equals that increase is left.
            if (efiBuzLeistungsstufeRente.Wert != "garantiert") {
                efiBuzProzent.AddKennzeichen(BT_Kennzeichen.PdfButton);
                efiBuzProzent.PflichtFeld = false;
            }
            else if (produkt.IstPensionszusage() && produkt.HatBolz() && hauptversicherung.HatGarantierteRentensteigerung()) {
                var rentensteigerung = hauptversicherung.GetRentensteigerung();
                efiBuzProzent.AuswahlListe.RemoveAll(x => x.Schluessel != rentensteigerung);
            }
            efiBuzProzent.AddTo(expanderBuz, GetWertBuz, null, SetWertBuz, true);

            
            // bvbis supplies the benefit end-age maximum, the tariff maximum for the annuity end
            // age and the later PruefeEndalterBuzRente check.
            var bvbis = new BT_VersichertBisAlterBuz(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
            var endalter = bvbis.MaxBuzEndalter(vp);
            var efiBuzEndalter = BT_LebenEfiFactory.BuzEndalterLeistungsstufeEfi(produkt, endalter);
            efiBuzEndalter.UpdateNoetig = true;
            if (efiBuzLeistungsstufeRente.Wert != "abgekuerzt")
                efiBuzEndalter.AddKennzeichen(BT_Kennzeichen.PdfButton);
            efiBuzEndalter.AddTo(expanderBuz, GetWertBuz, SetWertBuz, true);

            
            var efiBuzEndalterRente = BT_LebenEfiFactory.BuzEndalterRenteEfi(produkt, vp);
            efiBuzEndalterRente.UpdateNoetig = false;
            // Example: tariff Max 65 and a stored value of 68 or null gives a preset of 65.
            efiBuzEndalterRente.Max = bvbis.MaxWertRente;
            if (efiBuzEndalterRente.Max != null && (efiBuzEndalterRente.Wert == null || efiBuzEndalterRente.Wert > efiBuzEndalterRente.Max)) //nur Vorbelegung, kann auch größer sein, Prüfung durch Partner
                efiBuzEndalterRente.Wert = efiBuzEndalterRente.Max;
            // A pending post entry with this key supplies the premium-waiver end-age field, whose
            // value then limits the annuity end age.
            var post_buef = post.FirstOrDefault(x => x.Item1 == "BuzEndalterBeitragsbefreiungJahre");
            if (post_buef != null) {
                var efiBuef = post_buef.Item2 as BT_ErfassungsfeldInfo<int?>;
                // A Max of null or 0 counts as no limit, so the waiver value takes over; otherwise
                // the smaller wins, e.g. Max 65 and waiver 62 gives 62.
                if ((efiBuef.Wert != null) && (efiBuzEndalterRente.Max == null || efiBuzEndalterRente.Max == 0)) {
                    efiBuzEndalterRente.Max = efiBuef.Wert;
                }
                else {
                    if (efiBuef.Wert != null) {
                        efiBuzEndalterRente.Max = Math.Min((int) efiBuzEndalterRente.Max, (int) efiBuef.Wert);
                    }
                }
            }
            else {
                // Begrenzung der Endalter-Rente
                if (hauptversicherung.Endalter != null) {
                    // Without a waiver entry the main policy's Endalter caps the maximum the same
                    // way, e.g. 65 and 63 gives 63.
                    if (efiBuzEndalterRente.Max == null || efiBuzEndalterRente.Max == 0) {
                        efiBuzEndalterRente.Max = (int) hauptversicherung.Endalter;
                    }
                    else {
                        efiBuzEndalterRente.Max = Math.Min((int) efiBuzEndalterRente.Max, (int) hauptversicherung.Endalter);
                    }
                }
            }
            // In series offers with a Pensionsfonds, the non-main annuity component takes the main
            // policy's Endalter and the benefit end-age field is flagged SpeichernAlsDialog.
            if (IstSerienangebotBAV && produkt.IstPensionsfonds()) {
                var beitragsbefreiung = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
                if (beitragsbefreiung != null)
                    beitragsbefreiung.Endalter = hauptversicherung.Endalter;
                efiBuzEndalter.AddKennzeichen(BT_Kennzeichen.SpeichernAlsDialog);
            }

            // The fixed cap applies only when a maximum already exists: 70 with the right
            // L_BAVErweiterteGrenzen, else 67; a Max of 0 becomes the cap, and e.g. 68 without the
            // right becomes 67.
            if (efiBuzEndalterRente.Max != null) {
                if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen)) {
                    if (efiBuzEndalterRente.Max == null || efiBuzEndalterRente.Max == 0) {
                        efiBuzEndalterRente.Max = 70;
                    }
                    else {
                        efiBuzEndalterRente.Max = Math.Min((int) efiBuzEndalterRente.Max, 70);
                    }
                }
                else {
                    if (efiBuzEndalterRente.Max == null || efiBuzEndalterRente.Max == 0)
                    {
                        efiBuzEndalterRente.Max = 67;
                    }
                    else
                    {
                        efiBuzEndalterRente.Max = Math.Min((int) efiBuzEndalterRente.Max, 67);
                    }
                }
            }
            efiBuzEndalterRente.MaxFehlerText = null;
            // With the "abgekuerzt" level the annuity must end at least five years before the
            // benefit end age: a benefit end age of 67 limits Max to 62.
            if (efiBuzLeistungsstufeRente.Wert == "abgekuerzt") {
                if (efiBuzEndalter.Wert != null) {
                    if (efiBuzEndalterRente.Max == null || efiBuzEndalterRente.Max == 0) {
                        efiBuzEndalterRente.Max = (int) efiBuzEndalter.Wert - 5;
                    }
                    else {
                        efiBuzEndalterRente.Max = Math.Min((int) efiBuzEndalterRente.Max, (int) efiBuzEndalter.Wert - 5);
                    }
                }
            }
            
            var bvbis2 = new BT_VersichertBisAlterBuz(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
            // The minimum comes from a second BT_VersichertBisAlterBuz built with the same
            // arguments.
            efiBuzEndalterRente.Min = bvbis2.MinWertRente;
            // Must run after Min and Max are final so that a single possible age is fixed and
            // stored before the field is attached.
            EfiNurEinWert(efiBuzEndalterRente);
            efiBuzEndalterRente.AddTo(expanderBuz, GetWertBuz, efiBuzEndalterRente.StandardWert, SetWertBuz, false);

            // Min above Max leaves no valid age, so the value is cleared and an error is shown;
            // otherwise a value above Max is lowered to Max, written back and announced.
            // Comparisons with a null bound are false, so neither branch runs then.
            if (efiBuzEndalterRente.Min > efiBuzEndalterRente.Max) {
                efiBuzEndalterRente.Wert = null;
                efiBuzEndalterRente.AddKennzeichen(BT_Kennzeichen.SpeichernAlsDialog);
                efiBuzEndalterRente.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Aufgrund anderer Eingaben ist keine BUZ möglich"));
            }
            else if (efiBuzEndalterRente.Wert > efiBuzEndalterRente.Max) {
                efiBuzEndalterRente.Wert = efiBuzEndalterRente.Max;
                SetWertBuz(efiBuzEndalterRente);
                MeldungWertGeaendert(efiBuzEndalterRente);
            }

            // Only in checking mode are the tariff check messages for the annuity end age added.
            if (pruefen)
                efiBuzEndalterRente.AddMeldung(bvbis.PruefeEndalterBuzRente());

            
            var efiHoeheDerRente = BT_LebenEfiFactory.BuzHoeheDerRenteEfi(produkt);
            efiHoeheDerRente.AddTo(expanderBuz, GetWertBuz, SetWertBuz, true);
            
            var efiVorgabeWert = BT_LebenEfiFactory.BuzVorgabeBuRenteEfi(produkt, vp, AlleBuzAuspraegungen);
            efiVorgabeWert.Einheit = null;
            // A pending post entry under this field's key means a dynamic was removed; its Item2
            // is put in front of the warning text.
            var post_dyn = post.FirstOrDefault(x => x.Item1 == efiVorgabeWert.Schluessel);
            if (post_dyn != null) {
                efiVorgabeWert.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, null,
                    post_dyn.Item2 + " Dynamik wurde entfernt."));
            }
            efiVorgabeWert.AddTo(expanderBuz, GetWertBuz, null, SetWertBuz, true);
            // The amount type is compared with the enum name as a string; percentage mode gets no
            // bounds, Euro mode gets monthly minimum and maximum and, when checking, the amount
            // check.
            if (efiHoeheDerRente.Wert == BT_ST_Werteinheit.Prozent_10.ToString())
                efiVorgabeWert.AnzeigeText = "Vorgabe in Prozent";
            else {
                efiVorgabeWert.AnzeigeText = "Vorgabe in Euro";
                efiVorgabeWert.Max = BT_BuzRenteEurVorgabe.MaxMtlBuRente(vp, arbeitskraft, AktuellerBenutzer);
                efiVorgabeWert.Min = BT_BuzRenteEurVorgabe.MinMtlSumme(produkt, AktuellerBenutzer);
                if (pruefen)
                    efiVorgabeWert.AddMeldung(BT_BuzRenteEurVorgabe.PruefeBuzRentenhoehe(produkt, vp, AktuellerBenutzer));
            }
        }

        

        /// <summary>
        /// Shared warning shown whenever code overwrites a value the user entered.
        /// </summary>
        private static void MeldungWertGeaendert(BT_ErfassungsfeldInfo efi) {
            efi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, null, "Wert wurde geändert"));
        }

        /// <summary>
        ///  Wenn nur ein Wert möglich ist, soll dieser angezeigt werden
        /// </summary>
        private void EfiNurEinWert(BT_ErfassungsfeldInfo<int?> efi) {
            // Returns unless Min equals Max; two null bounds also count as equal, so the value
            // then becomes null.
            if (efi == null) return;
            if (efi.Min != efi.Max) return;
            // The warning appears only when the stored value differs from the single allowed
            // value.
            if ((int?) GetWertBuz(efi) != efi.Min) {
                MeldungWertGeaendert(efi);
            }
            // Value and default both take the only value, it is written back, and the field is
            // flagged SpeichernAlsDialog.
            efi.Wert = efi.StandardWert = efi.Min;
            SetWertBuz(efi);
            efi.AddKennzeichen(BT_Kennzeichen.SpeichernAlsDialog);
        }

        private void BuzEndalterVorbelegen(BT_Produkt produkt, BT_ErfassungsfeldInfo<int?> efi)
        {
            // The flag is reset on first use so later updates do not overwrite the component; the
            // field maximum is copied to the non-main premium-waiver component, whose duration is
            // then derived from that end age.
            if (buzEndalterVorbelegen) {
                buzEndalterVorbelegen = false; //nur beim Erstellen, Folgeupdate nicht mehr notwendig
                var hv = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
                if (hv != null) {
                    hv.Endalter = efi.Max;
                    hv.SetDauerAusEndalter(PartnerListe);
                }
            }
        }
    }
}
