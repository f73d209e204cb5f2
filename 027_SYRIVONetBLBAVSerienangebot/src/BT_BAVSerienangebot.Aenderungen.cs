/*
 * Narrows the entry fields of one tab of a company-pension series offer to what the chosen
 * Durchfuehrungsweg, the insured person's job status and the current user's rights allow. Each
 * field is found by its group path under tabEfi through GetEfiNachfahre and cast to a typed
 * BT_ErfassungsfeldInfo; the method then trims its selection list, fixes value and default, or
 * marks it NurAnzeige. One block runs for Amtsweg_1 and another for Deckungskapital_4 with
 * Auslagerung; the TarifStufe, AnalyseNeuAGBeitragProzent and BuzHoeheDerRente steps run for every
 * Durchfuehrungsweg. Besides the fields it writes into Produkt (surplus use of the secondary
 * BT_ArbeitskraftAbsicherung entries, FuelleBipro) and into the instance flags kStufeVorbelegen
 * and nurEinzeltarifMoeglich, which outlive the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavSerienangebotBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BAVSerienangebot
{
    public partial class BT_BAVSerienangebot : BT_BavSerienangebotBasis
    {
        /// <summary>
        /// Adjusts the fields below tabEfi in place and returns nothing. Every lookup uses "as", so
        /// a field that is absent or has another value type yields null; most blocks then skip that
        /// field, but a few dereference the result directly and so expect the field to be present.
        /// </summary>
        private void Aenderungen(BT_ErfassungsfeldInfo tabEfi)
        {
            // The two branches test different Durchfuehrungsweg values, so at most one of them
            // runs in a call.
            if (this.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Amtsweg_1)
            {
                var produkt = this.Produkt.GetHauptVersicherung();

                var person = VersichertePerson;

                // Finanzierungsart keeps only the "Einmal" entry and is fixed to it, so the user
                // sees the value but cannot change it.
                var eaInfo0 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeZusage", "Finanzierungsart" }) as BT_ErfassungsfeldInfo<string>;
                if (eaInfo0 != null)
                {
                    eaInfo0.AuswahlListe.RemoveAll(x => x.Schluessel != "Einmal");
                    eaInfo0.Wert = eaInfo0.StandardWert = "Einmal";
                    eaInfo0.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                var eaInfo1 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVersicherungsSchutz", "Zahlweise" }) as BT_ErfassungsfeldInfo<string>;
                if (eaInfo1 != null)
                {
                    // A user without either Bav_ZeroGrenzen or L_BAVErweiterteGrenzen keeps only
                    // the single-payment entry; having one of the two rights is enough to keep the
                    // full list.
                    if (!this.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen) && !IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                    {
                        eaInfo1.AuswahlListe.RemoveAll(x => x.Schluessel != BT_ZahlweiseInfo.Einmalig.Schluessel);
                    }

                    // Einmalig is added if it was not in the list, so the lock below always has
                    // that entry to fall back on.
                    if (!eaInfo1.AuswahlListe.Any(x => x.Schluessel == BT_ZahlweiseInfo.Einmalig.Schluessel))
                    {
                        eaInfo1.AuswahlListe.Add(BT_ZahlweiseInfo.Einmalig.AuswahlEintrag());
                    }

                    // Example: without rights the list is just {Einmalig}, Count is 1, and the
                    // field is fixed to it; with a right and {monatlich, Einmalig} Count is 2 and
                    // the field stays editable.
                    if (eaInfo1.AuswahlListe.Count <= 1)
                    {
                        eaInfo1.Wert = eaInfo1.StandardWert = BT_ZahlweiseInfo.Einmalig.Schluessel;
                        eaInfo1.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                }


                // For the statuses Rentner_5 and SonstigVorruheständler_7 the job-entry switch and
                // the BU supplement are forced off and locked. With no Berufstaetigkeit nothing is
                // changed.
                if (person.Berufstaetigkeit != null && (person.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Rentner_5 ||
                    person.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.SonstigVorruheständler_7))
                {
                    var eaInfo2 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVP1", "AngebotMitBerufseingabeVp" }) as BT_ErfassungsfeldInfo<bool?>;
                    if (eaInfo2 != null)
                    {
                        eaInfo2.StandardWert = eaInfo2.Wert = false;
                        eaInfo2.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }

                    var eaInfo3 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeBuz", "BuZusatzversicherung" }) as BT_ErfassungsfeldInfo<bool?>;
                    if (eaInfo3 != null)
                    {
                        eaInfo3.StandardWert = eaInfo3.Wert = false;
                        eaInfo3.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                }

                // The BU end age is taken from the main insurance, capped by the field's Max when
                // one is set. Example: Endalter 67 and Max 65 give 65. If Max is set but Endalter
                // is null, the current value is kept.
                var eaInfo4 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeBuz", "BuzEndalterRenteJahre" }) as BT_ErfassungsfeldInfo<int?>;
                if (eaInfo4 != null)
                {
                    if (eaInfo4.Max == null)
                    {
                        eaInfo4.Wert = eaInfo4.StandardWert = produkt.Endalter;
                    }
                    else if (produkt.Endalter != null)
                    {
                        eaInfo4.StandardWert = eaInfo4.Wert = Math.Min((int)produkt.Endalter, (int)eaInfo4.Max);
                    }

                    // Clearing Min and the child infos removes the lower bound and any dependent
                    // sub-fields, so the fixed value is not checked against them.
                    eaInfo4.Min = null;
                    eaInfo4.KindInfos.Clear();
                    eaInfo4.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                // Only SonstigVorruheständler_7, not Rentner_5, loses survivor protection here.
                if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.SonstigVorruheständler_7)
                {
                    var eaInfo5 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVP1", "Hinterbliebenenschutz" }) as BT_ErfassungsfeldInfo<bool?>;
                    if (eaInfo5 != null)
                    {
                        eaInfo5.StandardWert = eaInfo5.Wert = false;
                        eaInfo5.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                }
                var eaInfo6 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVersicherungsSchutz", "VorgabeArt" }) as BT_ErfassungsfeldInfo<string>;

                // Without L_BAVErweiterteGrenzen both capital-payment options leave the VorgabeArt
                // list; the field is read directly here, not through a null check.
                if (!this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                {
                    eaInfo6.AuswahlListe.RemoveAll(
                        x => x.Schluessel == BT_VorgabeArtInfo.KapitalzahlungGarantiert.Schluessel);

                    eaInfo6.AuswahlListe.RemoveAll(
                        x => x.Schluessel == BT_VorgabeArtInfo.KapitalzahlungGesamt.Schluessel);
                }

                // Rentenbeginn keeps only Ganzjaehrig and is locked, but its value is not set here
                // and stays as it was.
                var eaInfo7 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVersicherungsSchutz", "Rentenbeginn" }) as BT_ErfassungsfeldInfo<string>;
                if (eaInfo7 != null)
                {
                    eaInfo7.AuswahlListe.RemoveAll(x => x.Schluessel != BT_RentenbeginnInfo.Ganzjaehrig.Schluessel);
                    eaInfo7.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
            }


            // This block uses the instance field istAuslagerung; it needs both Deckungskapital_4
            // and Auslagerung.
            if (this.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Deckungskapital_4 &&
            istAuslagerung)
            {
                var produkt = this.Produkt.GetHauptVersicherung();

                var person = this.VersichertePerson;

                // Same rule as in the Amtsweg branch: pensioners and early retirees lose the job
                // entry and the BU supplement.
                if (person.Berufstaetigkeit != null)
                {
                    if (person.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Rentner_5 ||
                        person.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.SonstigVorruheständler_7)
                    {
                        var eaInfo2 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVP1", "AngebotMitBerufseingabeVp" }) as BT_ErfassungsfeldInfo<bool?>;
                        if (eaInfo2 != null)
                        {
                            eaInfo2.StandardWert = eaInfo2.Wert = false;
                            eaInfo2.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }

                        var eaInfo3 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeBuz", "BuZusatzversicherung" }) as BT_ErfassungsfeldInfo<bool?>;
                        if (eaInfo3 != null)
                        {
                            eaInfo3.StandardWert = eaInfo3.Wert = false;
                            eaInfo3.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }
                    }
                }

                // Unlike the Amtsweg branch, no Max cap is applied; Endalter is copied as it is,
                // null included.
                var eaInfo4 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeBuz", "BuzEndalterRenteJahre" }) as BT_ErfassungsfeldInfo<int?>;
                if (eaInfo4 != null)
                {
                    eaInfo4.StandardWert = eaInfo4.Wert = produkt.Endalter;
                    eaInfo4.Min = null;
                    eaInfo4.KindInfos.Clear();
                    eaInfo4.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                if (person.Berufstaetigkeit != null)
                {
                    if (person.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.SonstigVorruheständler_7)
                    {
                        var eaInfo5 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVP1", "Hinterbliebenenschutz" }) as BT_ErfassungsfeldInfo<bool?>;
                        if (eaInfo5 != null)
                        {
                            eaInfo5.StandardWert = eaInfo5.Wert = false;
                            eaInfo5.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }
                    }
                }
                // When the main insurance is not paid in a single sum, the BU protection is fixed
                // to premium waiver plus annuity.
                if (produkt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    var eaInfo6 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeBuz", "BuzVersicherungsschutzPrivateRente" }) as BT_ErfassungsfeldInfo<string>;
                    if (eaInfo6 != null)
                    {
                        eaInfo6.AuswahlListe.RemoveAll(x => x.Schluessel != BT_BUVersicherungsSchutzInfo.BeitragsbefreiungUndRente.Schluessel);
                        eaInfo6.Wert = eaInfo6.StandardWert = BT_BUVersicherungsSchutzInfo.BeitragsbefreiungUndRente.Schluessel;
                        eaInfo6.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                }

                if (person.Berufstaetigkeit != null)
                {
                    // A person who is not Angestellter, for a user without L_BAVErweiterteGrenzen,
                    // gets ZusageArt fixed to Leistungszusage. With no Berufstaetigkeit the step
                    // is skipped.
                    if (person.Berufstaetigkeit.StellungImBetrieb != BT_ST_StellungImBetrieb.Angestellter && !this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                    {
                        var eaInfo7 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeZusage", "ZusageArt" }) as BT_ErfassungsfeldInfo<string>;

                        eaInfo7.Wert = eaInfo7.StandardWert = BT_ZusageArtInfo.Leistungszusage.Schluessel;
                        eaInfo7.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                }

                if (!this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                {
                    // Without the extended-limits right, TarifArt keeps only the KlassischeRente
                    // and KonzeptRente entries.
                    var eaInfo8 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVersicherungsSchutz", "TarifArt" }) as BT_ErfassungsfeldInfo<string> ;

                    eaInfo8.AuswahlListe.RemoveAll(x => x.Schluessel != BT_TarifArtInfo.KlassischeRente.Schluessel && x.Schluessel != BT_TarifArtInfo.KonzeptRente.Schluessel);
                }
                // Same trimming of the capital-payment options as in the Amtsweg branch.
                var eaInfo9 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen","GruppeVersicherungsSchutz","VorgabeArt"}) as BT_ErfassungsfeldInfo<string>;

                if (!this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                {
                    eaInfo9.AuswahlListe.RemoveAll(x => x.Schluessel == BT_VorgabeArtInfo.KapitalzahlungGarantiert.Schluessel);
                    eaInfo9.AuswahlListe.RemoveAll(x => x.Schluessel == BT_VorgabeArtInfo.KapitalzahlungGesamt.Schluessel);
                }
                // Dynamik and Rentensteigerung are locked with their current values; nothing is
                // assigned to them.
                var eaInfo10 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVersicherungsSchutz", "Dynamik" }) as BT_ErfassungsfeldInfo<bool?>;

                if (eaInfo10 != null)
                {
                    eaInfo10.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                var eaInfo11 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVersicherungsSchutz", "Rentensteigerung" }) as BT_ErfassungsfeldInfo<decimal?>;

                if (eaInfo11 != null)
                {
                    eaInfo11.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                // The premium-waiver end age gets the main insurance's Endalter, with no lower
                // bound and no child fields, and is locked.
                var eaInfo12 =
                    this.GetEfiNachfahre(tabEfi,
            new List<string>() { "GruppeVersicherungen", "GruppeBuz", "BuzEndalterBeitragsbefreiungJahre" }) as
                       BT_ErfassungsfeldInfo<int?>;
                if (eaInfo12 != null)
                {
                    eaInfo12.StandardWert = eaInfo12.Wert = produkt.Endalter;
                    eaInfo12.Min = null;
                    eaInfo12.KindInfos.Clear();
                    eaInfo12.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                // This is the same path as eaInfo4 above and writes the same values again.
                var eaInfo13 =
                    this.GetEfiNachfahre(tabEfi,
            new List<string>() { "GruppeVersicherungen", "GruppeBuz", "BuzEndalterRenteJahre" }) as
                       BT_ErfassungsfeldInfo<int?>;
                if (eaInfo13 != null)
                {
                    eaInfo13.StandardWert = eaInfo13.Wert = produkt.Endalter;
                    eaInfo13.Min = null;
                    eaInfo13.KindInfos.Clear();
                    eaInfo13.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                // UeberschussAusBuz follows from the main insurance's surplus use, and the same
                // choice is written into every BT_ArbeitskraftAbsicherung of Produkt whose
                // IstHauptversicherung is false, so field and product agree.
                var eaInfo14 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeBuz", "UeberschussAusBuz" }) as BT_ErfassungsfeldInfo<string>;
                if (eaInfo14 != null)
                {
                    // Konzept tariffs always get VerzinslicheAnsammlung with Ansammlung_00,
                    // whatever surplus use the main insurance has.
                    if (produkt.IstKonzeptTarif())
                    {
                        eaInfo14.StandardWert = eaInfo14.Wert = BT_UeberschussInfo.VerzinslicheAnsammlung.Schluessel;
                        Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(x => x.IstHauptversicherung == false).ToList().ForEach(x => x.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00);
                    }
                    else
                    {
                        // Mapping for other tariffs: Kapitalbonus_107 gives VerzinslicheAnsammlung
                        // with Ansammlung_00, Beitragsverrechnung_08 gives Beitragsabzug,
                        // Investmentanlage_12 gives Investbonus.
                        if (produkt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107)
                        {
                            eaInfo14.StandardWert = eaInfo14.Wert = BT_UeberschussInfo.VerzinslicheAnsammlung.Schluessel;
                            Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(x => x.IstHauptversicherung == false).ToList().ForEach(x => x.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00);
                        }
                        else if (produkt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                        {
                            eaInfo14.StandardWert = eaInfo14.Wert = BT_UeberschussInfo.Beitragsabzug.Schluessel;
                            Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(x => x.IstHauptversicherung == false).ToList().ForEach(x => x.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08);
                        }
                        else if (produkt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                        {
                            eaInfo14.StandardWert = eaInfo14.Wert = BT_UeberschussInfo.Investbonus.Schluessel;
                            Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(x => x.IstHauptversicherung == false).ToList().ForEach(x => x.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Investmentanlage_12);
                        }
                        else
                        {
                            // Any other surplus use clears only the value; the default and the
                            // secondary insurances are left unchanged.
                            eaInfo14.Wert = null;
                        }
                    }

                    eaInfo14.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                var eaInfo15 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVersicherungsSchutz", "Gesellschaft" }) as BT_ErfassungsfeldInfo<string>;
                if (eaInfo15 != null)
                {
                    // Gesellschaft is fixed to the PRITANIX key and locked.
                    eaInfo15.StandardWert = eaInfo15.Wert = BT_GesellschaftInfo.PRITANIX.Schluessel;
                    eaInfo15.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                var eaInfo16 =
                    this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeUeberschussbeteiligungInvestmentanlage", "Ueberschuss" }) as
                        BT_ErfassungsfeldInfo<string>;
                if (eaInfo16 != null)
                {
                    // The suffix is appended to the current label, not set as a new label.
                    eaInfo16.AnzeigeText += " / Rückdeckungsvariante";
                }
                var eaInfo17 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeBuz", "BuzLeistungsstufeRente" }) as BT_ErfassungsfeldInfo<string>;
                if (eaInfo17 != null)
                {
                    // The "garantiert" entry is removed; the field is locked only when exactly one
                    // entry is left, so an empty list stays editable.
                    eaInfo17.AuswahlListe.RemoveAll(x => x.Schluessel == "garantiert");

                    if (eaInfo17.AuswahlListe.Count == 1)
                    {
                        eaInfo17.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    }
                }
            }

            // The tariff-level step runs for every Durchfuehrungsweg.
            var eaInfo38 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeVersicherungsSchutz", "TarifStufe" }) as BT_ErfassungsfeldInfo<string>;
            if (eaInfo38 != null)
            {
                // einzeltarif keeps a reference to the entry so it can be added back further down.
                var einzeltarif = eaInfo38.AuswahlListe.FirstOrDefault(x => x.Schluessel == BT_TarifstufeInfo.Einzeltarif.Schluessel);
                if (einzeltarif != null)
                {
                    // Einzeltarif counts itself here. Example: {Einzeltarif, A, Umwandlung} gives
                    // 2 and the entry is removed; {Einzeltarif, Umwandlung} gives 1 and it stays.
                    if (eaInfo38.AuswahlListe.Count(x => x.Schluessel != BT_TarifstufeInfo.Umwandlung.Schluessel) > 1)
                    {
                        eaInfo38.AuswahlListe.Remove(einzeltarif);
                    }
                }

                // kStufeVorbelegen is only ever set to true here, when no Variante exists yet for
                // Deckungskapital_4 with Auslagerung and without Bav_ZeroGrenzen; otherwise it
                // keeps its value from earlier calls.
                if (this.Produkt.Variante == null)
                    if (this.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Deckungskapital_4 && this.IstAuslagerung &&
                        !this.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen))
                        kStufeVorbelegen = true;

                // Once a Variante exists, the flag is cleared and the stored level is no longer
                // overwritten. Without one, the first remaining entry becomes the value and
                // FuelleBipro passes it into Produkt; on an empty list Wert keeps its old value
                // and that value is passed on.
                if (kStufeVorbelegen)
                {
                    if (this.Produkt.Variante != null)
                    {
                        kStufeVorbelegen = false;
                    }
                    else
                    {
                        var e1 = eaInfo38.AuswahlListe.FirstOrDefault();
                        if (e1 != null) eaInfo38.Wert = e1.Schluessel;
                        BT_TarifstufeInfo.FuelleBipro(eaInfo38.Wert, this.Produkt);
                    }
                }

                // This flag records, on every build, whether Einzeltarif was offered while no other
                // non-Umwandlung level is left in the list at this point. It suppresses the hint below.
                this.nurEinzeltarifMoeglich = eaInfo38.AuswahlListe.Count(x => x.Schluessel != BT_TarifstufeInfo.Umwandlung.Schluessel && x.Schluessel != BT_TarifstufeInfo.Einzeltarif.Schluessel) == 0 && einzeltarif != null;

                // Outside the Deckungskapital_4 Auslagerung case without Bav_ZeroGrenzen, a
                // removed Einzeltarif is added back at the end of the list, so there the removal
                // above changes only the order.
                if (this.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Deckungskapital_4 ||
                    !istAuslagerung ||
                    AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen)) if (einzeltarif != null && eaInfo38.AuswahlListe.All(x => x.Schluessel != einzeltarif.Schluessel)) eaInfo38.AuswahlListe.Add(einzeltarif);

                // The hint is attached only when Einzeltarif is chosen and other levels were
                // available, not when it was the only option.
                if (eaInfo38.Wert == BT_TarifstufeInfo.Einzeltarif.Schluessel && !this.nurEinzeltarifMoeglich)
                {
                    BT_DMSchnittstelleErweiterungen.AddMeldung(eaInfo38, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                        null, "Die Ausgabe einer Listenanmeldung ist bei dieser Auswahl nicht möglich."));
                }

                // A list with one entry or none leaves nothing to choose, so the field is locked.
                if (eaInfo38.AuswahlListe.Count <= 1)
                {
                    eaInfo38.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
            }

            // AnalyseNeuAGBeitragProzent is set to zero and marked UnbewerteterFehler.
            var einai = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen","GruppeVersicherungsSchutz","AnalyseNeuAGBeitragProzent"}) as BT_ErfassungsfeldInfo<decimal?>;

            if (einai != null)
            {
                einai.Wert = 0;

                einai.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
            }
            // The BU annuity amount loses the entry keyed by WaehrungGemWaehrungsschluessel_20 as
            // text, and value and default become the EURO_41 key as text.
            var eaInfo41 = this.GetEfiNachfahre(tabEfi, new List<string>() { "GruppeVersicherungen", "GruppeBuz", "BuzHoeheDerRente" }) as BT_ErfassungsfeldInfo<string>;
            if (eaInfo41 != null)
            {
                eaInfo41.AuswahlListe.RemoveAll(x => x.Schluessel == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20.ToString());
                eaInfo41.StandardWert = eaInfo41.Wert = BT_ST_Waehrungsschluessel.EURO_41.ToString();
                eaInfo41.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                // BavOF.SetWertBuz gets the field only after its list, value and lock have been
                // set.
                BavOF.SetWertBuz(eaInfo41);
            }
        }
    }
}
