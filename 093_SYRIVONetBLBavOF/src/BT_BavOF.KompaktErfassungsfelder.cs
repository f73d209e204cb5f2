/*
 * Builds the compact entry screen for the occupational pension offer as a single group holding
 * headings, insured-person fields, a tariff preset choice, the financing form, the target value
 * and the contract start. Each field is bound to GetWertKompakt and SetWertKompakt, which route
 * the field's key to the product, the first insured person or the insurance-protection data. While
 * building, the chosen preset (the current record or a stored version) is copied into the product,
 * the SBU end age is limited by occupation criteria, and fund and guarantee settings are adjusted.
 * Setting the "KompaktVorbelegung" field raises KompaktrechnerMussVorbelegtWerden, and the next
 * build consumes that flag and then clears it. SetWertKompaktTab writes a submitted tab back
 * through SetWerteKompaktExpander and then refreshes the tariff characteristics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Bav;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// BL-Klasse für die BAV Betriebsrentenübersicht
    /// </summary>
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region IBT_Oberflaechensteuerung Member

        /// <summary>
        /// Liefert die Erfassungsfelder für die Angebots-Übersicht.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetKompaktErfassungsfelder(bool pruefen)
        {
            // Product, elementary product and first insured person are read before the null check;
            // without a product, an empty list is returned and no field is built.
            BT_Produkt bavProdukt = BavProdukt();
            var bavElementarprodukt = BavElementarProdukt();
            var vp1 = VP1(bavElementarprodukt);
            if (bavProdukt == null)
            {
                return new List<BT_ErfassungsfeldInfo>();
            }
            // Root group: every field below is added into it, and it is the only element of the
            // returned list.
            var efiGruppeKompakt = new BT_ErfassungsfeldInfo
            {
                Schluessel = "GruppeKompakt",
                AnzeigeText = string.Empty,
            };
            // Entries marked Ueberschrift act as section headings; "ueber2" further down opens the
            // protection section.
            var efiGruppeVersichertePerson = new BT_ErfassungsfeldInfo { Schluessel = "ueber1", AnzeigeText = "Versicherte Person", Kennzeichen = BT_Kennzeichen.Ueberschrift };
            efiGruppeKompakt.Add(efiGruppeVersichertePerson);
            AddNamenArbeitnehmerEfi(efiGruppeKompakt);
            // The gender and birth-date fields are read by the GetWertKompakt cases "GeschlechtVp"
            // and "GebDatVp", both through the first insured person.
            BT_BavEFIs.GetGeschlechtEfi("GeschlechtVp").AddTo(efiGruppeKompakt, GetWertKompakt, null, SetWertKompakt, true);
            BT_BavEFIs.GebDat("GebDatVp").AddTo(efiGruppeKompakt, GetWertKompakt);
            // The factory may return null for this product and person; in that case no position
            // field is shown at all.
            BT_ErfassungsfeldInfo<string> efiStellungImBetrieb = BT_BavEFIs.StellungImBetrieb(bavProdukt, vp1);
            if (efiStellungImBetrieb != null)
            {
                efiStellungImBetrieb.AddTo(efiGruppeKompakt, vp1, GetWertPersonObj, efiStellungImBetrieb.StandardWert, SetWertPersonObj, false);
                // For a U-Kasse, an organ member gets an extra hint; for any other product the
                // field is marked as not needing an update when changed.
                if (IstUKasse)
                {
                    if (vp1 != null && vp1.IstBavOrgan())
                    {
                        efiStellungImBetrieb.AddHinweis(SYRIVO.Net.BL.BAV.Resource.HinweisUkOrgan);
                    }
                }
                else
                {
                    efiStellungImBetrieb.UpdateNoetig = false;
                }
            }
            var efiGruppeVersicherungsschutz = new BT_ErfassungsfeldInfo { Schluessel = "ueber2", AnzeigeText = "Versicherungsschutz", Kennzeichen = BT_Kennzeichen.Ueberschrift };

            efiGruppeKompakt.Add(efiGruppeVersicherungsschutz);
            // The preset list depends on the product and the current user; the current record key
            // is passed to AddTo as the default value.
            var efiVorbelegung = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "KompaktVorbelegung",
                AnzeigeText = "Tarif",
                UpdateNoetig = true,
                AuswahlListe = BT_KompaktVorbelegungInfo.Liste(BavProdukt(), AktuellerBenutzer),
            };
            efiVorbelegung.AddTo(efiGruppeKompakt, GetWertKompakt, VoreinstellungsInfos.AktuellerDatensatzSchluessel, SetWertKompakt, true);
            efiVorbelegung.PflichtFeld = true;

            // Wert is compared after AddTo has filled the field, so the SBU branch follows the
            // stored or default preset.
            if (efiVorbelegung.Wert == BT_KompaktVorbelegungInfo.SBU.Schluessel)
            {
                BT_Person versichertePerson = VersichertePerson;
                AddBerufsstandEfi(efiGruppeKompakt);
                var berufEfi = AddBerufEfi(efiGruppeKompakt, versichertePerson);

                // Without an occupation, the end-age adjustment is skipped, but the scoring
                // questions below are still added.
                if (versichertePerson.Berufstaetigkeit != null)
                {
                    BT_Berufkriterien berufkriterien = BT_Berufkriterien.Create(versichertePerson.Berufstaetigkeit.Beruf);
                    if (berufkriterien != null)
                    {
                        // Occupation group 11 gets no end-age calculation and always ends in the
                        // error message below.
                        bool isBerufsgruppe11 = berufkriterien.Berufsgruppe == BT_EnumBerufsgruppeErweitert._11;

                        // Vertragsalter auf maximales Eintrittsalter des Berufes beschränken
                        var versichertBisAlterHv = new BT_VersichertBisAlterHV(bavProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                        // MaxVP and MinVP come from the product's age limits and the tariff limits
                        // for the current user and partners.
                        int? maximaleZulaessigeFuerAngebotsermittlungInVertragszeit = versichertBisAlterHv.MaxVP;
                        var minVP = versichertBisAlterHv.MinVP;

                        // The end age is the smaller of the occupation's maximum BUZ end age and
                        // the preset end age, else the smaller of MaxVP and the preset, else the
                        // preset alone; for example, an occupation maximum of 62 and a preset of
                        // 67 give 62. Each path reads the preset "EndAlter" with .Value, so it
                        // assumes a preset end age exists.
                        if (!isBerufsgruppe11)
                        {
                            if (berufkriterien.BuzMaxEndalter != null)
                            {
                                bavElementarprodukt.Endalter = Math.Min(berufkriterien.BuzMaxEndalter.Value, VoreinstellungsInfos.GetWertAusVersicherungsschutz<int?>("EndAlter").Value);
                            }
                            else if (maximaleZulaessigeFuerAngebotsermittlungInVertragszeit != null)
                            {
                                bavElementarprodukt.Endalter = Math.Min(maximaleZulaessigeFuerAngebotsermittlungInVertragszeit.Value, VoreinstellungsInfos.GetWertAusVersicherungsschutz<int?>("EndAlter").Value);
                            }
                            else
                            {
                                bavElementarprodukt.Endalter = VoreinstellungsInfos.GetWertAusVersicherungsschutz<int?>("EndAlter").Value;
                            }
                        }

                        // If MinVP is null, the lifted comparison is false and only group 11 leads
                        // to the error.
                        if (isBerufsgruppe11 || (bavElementarprodukt.Endalter < minVP))
                        {
                            berufEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Für diesen Beruf kann kein Angebot erstellt werden"));
                        }
                        else
                        {
                            // Otherwise the duration is derived from the end age and copied onto
                            // the first contribution entry, if one exists.
                            bavElementarprodukt.SetDauerAusEndalter(PartnerListe);
                            var beitrag = bavElementarprodukt.Beitrag.FirstOrDefault();
                            if (beitrag != null)
                            {
                                beitrag.Dauer = bavElementarprodukt.Dauer;
                            }
                        }
                    }
                }

                BLLebenOF.BerufsgruppenScoringWeitereFragenHinzufuegen(efiGruppeKompakt, bavElementarprodukt, versichertePerson, pruefen, true);
            }

            // The current-record preset copies the commitment and protection groups into the
            // product; the financing form is only overwritten while a new preset is pending, so
            // the user's choice survives a rebuild.
            if (efiVorbelegung.Wert == VoreinstellungsInfos.AktuellerDatensatzSchluessel)
            {
                foreach (var efi in VoreinstellungsInfos.GruppeZusage.KindInfos)
                {
                    if (efi.Schluessel != "Finanzierungsform" || KompaktrechnerMussVorbelegtWerden)
                    {
                        SetWertZusage(efi);
                    }
                }
                // The same exception, for the target value and the VWL share, applies here as in
                // the stored-version branch below.
                foreach (var efi in VoreinstellungsInfos.GruppeVersicherungsschutz.KindInfos)
                {
                    if ((efi.Schluessel != "VorgabeWert" && efi.Schluessel != "VwlAnteil") || KompaktrechnerMussVorbelegtWerden)
                    {
                        SetWertVersicherungsschutz(efi);
                    }
                }

                // Surplus and investment values are written into bavProdukt by ref before the
                // surplus fields are rebuilt.
                VoreinstellungsInfos.GruppeUeberschuss.KindInfos.ForEach(x => BLLebenOF.setWertInUeberschussInvest(x, ref bavProdukt));
                GetEfisUeberschuss(null, pruefen);
            }
            else
            {
                // A stored version is found by the selected key among the preset data entries; if
                // none matches, nothing is copied.
                BT_ErfassungsfeldInfo efiVersion =
                    VoreinstellungsInfos.DatenEfis.KindInfos.FirstOrDefault(x => x.Schluessel == efiVorbelegung.Wert);
                if (efiVersion != null)
                {
                    // Each group of the stored version is optional and is looked up by its key; a
                    // missing group is skipped.
                    var gruppeZusage = efiVersion.KindInfos.FirstOrDefault(x => x.Schluessel == "GruppeZusage");
                    if (gruppeZusage != null)
                    {
                        foreach (var vef in gruppeZusage.KindInfos)
                        {
                            if (vef.Schluessel != "Finanzierungsform" || KompaktrechnerMussVorbelegtWerden)
                            {
                                SetWertZusage(vef);
                            }
                        }
                    }
                    // A stored version without a protection group skips this group.
                    var gruppeVersicherungsschutz = efiVersion.KindInfos.FirstOrDefault(x => x.Schluessel == "GruppeVersicherungsSchutz");
                    if (gruppeVersicherungsschutz != null)
                    {
                        foreach (var vef in gruppeVersicherungsschutz.KindInfos)
                        {
                            // As in the current-record branch, the target value and the VWL share
                            // survive a rebuild unless a new preset is being applied.
                            if ((vef.Schluessel != "VorgabeWert" && vef.Schluessel != "VwlAnteil") || KompaktrechnerMussVorbelegtWerden)
                            {
                                SetWertVersicherungsschutz(vef);
                            }
                        }
                    }
                    // The surplus group is matched by its full key; GetEfisUeberschuss runs even
                    // when that group is absent.
                    var gruppeUeberschuss = efiVersion.KindInfos.FirstOrDefault(x => x.Schluessel == "GruppeUeberschussbeteiligungInvestmentanlage");
                    if (gruppeUeberschuss != null)
                    {
                        gruppeUeberschuss.KindInfos.ForEach(x => BLLebenOF.setWertInUeberschussInvest(x, ref bavProdukt));
                    }
                    GetEfisUeberschuss(null, pruefen);
                }
            }

            // A product that is not fund-linked gets the "no value protection" setting and loses
            // its entries of portfolio kind Portfolio.
            if (!bavElementarprodukt.IstFondsgebunden())
            {
                BT_WertsicherungInfo.FuelleBipro(BT_WertsicherungInfo.Keine.Schluessel, bavElementarprodukt);
                bavElementarprodukt.FondsPortfolio.RemoveAll(x => x.Portfolioart == BT_ST_Portfolioart.Portfolio);
            }

            // The guaranteed maturity-benefit setting is set only for InvestGarant and cleared for
            // every other product.
            if (bavElementarprodukt.IstInvestGarant())
            {
                bavElementarprodukt.VorgabeGarantierteErlebensfallleistung = BT_ST_VorgabeGarantierteErlebensfallleistung.GarantierteErlebensfallleistung;
            }
            else
            {
                bavElementarprodukt.VorgabeGarantierteErlebensfallleistung = null;
            }

            // Cleared after both preset branches have used it, so later rebuilds keep the user's
            // financing form, target value and VWL share.
            KompaktrechnerMussVorbelegtWerden = false;

            // The financing options depend on the implementation route (Durchfuehrungsweg).
            var finanzierungListe = BT_FinanzierungInfo.Liste(Durchfuehrungsweg);

            var efiListe = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Finanzierungsform",
                AnzeigeText = "Finanzierungsform",
                AuswahlListe = finanzierungListe,
                PflichtFeld = true,
                UpdateNoetig = true,
            };
            efiListe.AddTo(efiGruppeKompakt, GetWertKompakt, SetWertKompakt, true);

            // Runs after the preset has been written into the product, so the commitment date is
            // derived from the start date as it stands then.
            BelegeZusageDatumKompaktRechner();

            // Vorgabewert einfügen, der ganz spezielle Änderungen mit sich bringt
            AddVorgabe(bavProdukt, efiGruppeKompakt, true);

            // Mixed-financed plans get the mixed target-value fields; all others get the VWL and
            // salary-conversion fields.
            if (bavProdukt.IstMischfinanzierteBav())
            {
                AddVorgabeMischfinanziert(efiGruppeKompakt, bavProdukt, true);
            }
            else
            {
                AddVwlEntgeltumwandlung(efiGruppeKompakt, bavProdukt, true);
            }

            AddEfiLvBeginn(bavProdukt, efiGruppeKompakt);
            // The button row is added only when GetButtonZeile returns one for this user.
            BT_ErfassungsfeldInfo efiButtonzeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, true);
            if (efiButtonzeile != null)
            {
                efiGruppeKompakt.Add(efiButtonzeile);
            }

            return new List<BT_ErfassungsfeldInfo> { efiGruppeKompakt };
        }

        /// <summary>
        /// Getter delegate for the compact fields: returns the current value for the field's key,
        /// and null for a null field or an unknown key.
        /// </summary>
        private object GetWertKompakt(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null)
            {
                return null;
            }

            string schluessel = efi.Schluessel;

            switch (schluessel)
            {
                case "KompaktVorbelegung":
                    // The preset choice is kept in the technical data under its own key.
                    return TechnischeDaten.GetWertZuSchluessel(schluessel);
                case "Finanzierungsform":
                    // If no financing form can be derived from the product, the getter takes the
                    // preset's financing form, writes it into the product through SetWertKompakt
                    // and returns its text, so a read can change the product.
                    BT_FinanzierungInfo bt = BT_FinanzierungInfo.Create(BavProdukt());
                    if (bt != null)
                    {
                        return bt.FinanzForm.ToString();
                    }
                    else
                    {
                        ((BT_ErfassungsfeldInfo<string>)efi).Wert = VoreinstellungsInfos.GetEfi("GruppeZusage", "Finanzierungsform").WertText();
                        SetWertKompakt(efi);
                        return efi.WertText();
                    }
                case "VorgabeWert":
                    // The target value is read back from the product.
                    return BT_Vorgabewert.GetVorgabeWert(BavProdukt(), true);
                case "AnalyseNeuAGBeitragBavEur":
                case "VwlAnteil":
                case "AvwlAnteil":
                case "Versicherungsbeginn":
                    // These keys share their storage with the protection section and are read
                    // through its getter.
                    return GetWertVersicherungsschutz(efi);

                case "Vorname":
                    {
                        // The person fields below all read the first insured person of the
                        // elementary product and return null when there is none.
                        BT_Person vp1 = VP1(BavElementarProdukt());
                        if (vp1 != null)
                        {
                            return vp1.Vorname;
                        }
                        return null;
                    }
                case "Nachname":
                    {
                        BT_Person vp1 = VP1(BavElementarProdukt());
                        if (vp1 != null)
                        {
                            return vp1.Name;
                        }
                        return null;
                    }
                case "GebDatVp":
                    {
                        BT_Person vp1 = VP1(BavElementarProdukt());
                        return vp1 != null ? vp1.Geburtsdatum_DateTime : null;
                    }
                case "GeschlechtVp":
                    {
                        BT_Person vp1 = VP1(BavElementarProdukt());
                        if (vp1 != null)
                        {
                            if (vp1.Geschlecht != null)
                            {
                                // A missing gender returns null, which leaves the field empty.
                                return vp1.Geschlecht.Value.ToString();
                            }
                        }
                        return null;
                    }
                case "Status":
                    {
                        BT_Person vp1 = VP1(BavElementarProdukt());
                        // Status is read through the general person getter rather than a property
                        // of its own.
                        return GetWertPerson(efi, vp1);
                    }
                case "Berufsstand":
                    {
                        // The occupational status is derived from the person; null if Create finds
                        // none.
                        BT_BerufsstandInfo bi = BT_BerufsstandInfo.Create(VP1(BavElementarProdukt()));
                        if (bi != null)
                        {
                            return bi.Schluessel;
                        }
                        return null;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes back a submitted tab; a null tab throws, and a tab flagged not to call setters is
        /// ignored.
        /// </summary>
        private void SetWertKompaktTab(BT_ErfassungsfeldInfo tabEfi)
        {
            if (tabEfi == null)
            {
                throw new ArgumentNullException("tabEfi");
            }
            if (tabEfi.IstSetterNichtAufrufen())
            {
                return;
            }

            foreach (var efi in tabEfi.KindInfos)
            {
                // Only the "GruppeKompakt" child is written; any other child of the tab is passed
                // over.
                switch (efi.Schluessel)
                {
                    case "GruppeKompakt":
                        SetWerteKompaktExpander(efi);
                        break;
                    default:
                        break;
                }
            }

            // Produktdaten in der Verfügung aktualisieren
            var benutzer = AktuellerBenutzer;
            var produkt = LebenProdukt;
            var person = VersichertePerson;
            // The tariff characteristics are recalculated for product, user and person after all
            // values are written, so they reflect the new entries.
            var vmListe = BT_TarifAuspraegungInfo.Liste(produkt, benutzer, person, false);
            BT_TarifAuspraegungInfo.Create(produkt, vmListe);
        }

        private void SetWerteKompaktExpander(BT_ErfassungsfeldInfo efiKompaktExpander)
        {
            // Each child field is written first, because the steps below read the product as the
            // setters have left it.
            efiKompaktExpander.KindInfos.ForEach(this.SetWertKompakt);

            var produkt = LebenProdukt;
            var produktdaten = produkt.GetHauptVersicherung();

            // The payment frequency is copied from the main insurance only if the product has none
            // and BLLebenOF.WarSchonAufProdukt is false.
            if (!BLLebenOF.WarSchonAufProdukt)
            {
                if (!produkt.GewuenschteZahlungsweise.HasValue)
                {
                    produkt.GewuenschteZahlungsweise = produktdaten.GewuenschteZahlungsweise;
                }
            }

            // A pension main insurance without the Aufgeschoben attribute has its guarantee period
            // cleared.
            if (produktdaten is BT_Rente)
            {
                if (!produktdaten.Produktattribut.Contains(BT_ST_Produktattribut.Aufgeschoben))
                {
                    ((BT_Rente)produktdaten).Garantiezeit = null;
                }
            }
        }

        /// <summary>
        /// Setter delegate: writes one field's value back into the product or the first insured
        /// person according to its key; unknown keys are ignored.
        /// </summary>
        private void SetWertKompakt(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null || efi.IstSetterNichtAufrufen())
            {
                return;
            }

            var produkt = BavProdukt();
            var bavElementarprodukt = BavElementarProdukt();

            string schluessel = efi.Schluessel;
            switch (schluessel)
            {
                case "KompaktVorbelegung":
                    {
                        // The chosen preset key is stored and turned into product attributes; a
                        // changed value raises the flag that makes the next
                        // GetKompaktErfassungsfelder copy the preset in full.
                        Kompaktvorbelegung = efi.WertText();

                        BT_KompaktVorbelegungInfo.SetProduktattribute(bavElementarprodukt, efi.WertText());
                        if (efi.IstAktualisiert())
                        {
                            KompaktrechnerMussVorbelegtWerden = true;
                        }
                        // Missing presets are created unless the current record key is the SBU
                        // key.
                        if (VoreinstellungsInfos.AktuellerDatensatzSchluessel != BT_KompaktVorbelegungInfo.SBU.Schluessel)
                        {
                            ErstelleFehlendeVoreinstellungen((BT_ErfassungsfeldInfo<string>)efi, VoreinstellungsInfos.DatenEfis);
                        }
                        break;
                    }

                case "Finanzierungsform":
                    {
                        // The financing form is compared before and after the change; only when
                        // the two values differ are the beneficiary rights set again.
                        var altesFinanzForm = BT_FinanzierungInfo.Create(produkt);

                        SetFinanzierungsForm(efi.WertText(), produkt);

                        var neuesFinanzForm = BT_FinanzierungInfo.Create(produkt);
                        if (altesFinanzForm != neuesFinanzForm)
                        {
                            SetBezugsrecht(produkt);
                        }
                        break;
                    }

                case "VorgabeWert":
                    {
                        // When the value was changed and the product has no target kind yet, gross
                        // contribution is set as the kind before the value is stored.
                        var vorgabeArtInfo = BT_VorgabeArtInfo.Create(produkt);
                        decimal? vorgabewert = efi.WertDezimal();
                        if (efi.IstAktualisiert() && vorgabeArtInfo == null)
                        {
                            vorgabeArtInfo = BT_VorgabeArtInfo.BruttoBeitrag;
                            BT_VorgabeArtInfo.FuelleBipro(vorgabeArtInfo.Schluessel, produkt);
                        }

                        BT_Vorgabewert.SetVorgabeWert(vorgabewert, produkt);

                        // For a gross contribution, the stored target value is read back and split
                        // into employer and employee shares.
                        if (vorgabeArtInfo != null && vorgabeArtInfo.Schluessel == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
                        {
                            produkt.SetAGUndANBeitrag(BT_Vorgabewert.GetVorgabeWert(produkt, true));
                        }
                        break;
                    }

                // These values are written through the protection setter, matching the getter
                // cases.
                case "AnalyseNeuAGBeitragBavEur":
                case "VwlAnteil":
                case "AvwlAnteil":
                    SetWertVersicherungsschutz(efi);
                    break;

                // Person data goes to the first insured person of the elementary product through
                // the general person setter.
                case "Vorname":
                case "Nachname":
                case "GebDatVp":
                case "GeschlechtVp":
                case "Status":
                    {
                        var vp1 = VP1(bavElementarprodukt);
                        SetWertPerson(efi, vp1);
                    }
                    break;

                case "Beruf":
                {
                    // Occupation and the scoring answers below are written to the first insured
                    // person through the shared life-insurance setter.
                    BLLebenOF.setWertPersonObj(efi, VP1(bavElementarprodukt));
                    break;
                }

                case "Berufsstand":
                {
                    var vp1 = VP1(bavElementarprodukt);
                    // The occupational status key is written into the person by the status info's
                    // fill method.
                    BT_BerufsstandInfo.FuelleBipro(efi.WertText(), vp1);
                    break;
                }

                case "HoechsteBerufsausbildung":
                case "HoechsterBildungsabschluss":
                case "AnteilBuerotaetigkeit":
                case "Leitungsfunktion":
                case "Nikotinkonsum":
                {
                    var vp1 = VP1(bavElementarprodukt);
                    BLLebenOF.setWertPersonObj(efi, vp1);
                    break;
                }

                // The contract start is stored with the protection data, like the other protection
                // fields.
                case "Versicherungsbeginn":
                    SetWertVersicherungsschutz(efi);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Rufen Sie diese Methode auf, wenn das Element produkt befüllt wurde.
        /// 
        /// Die Zusagedaten bei einem Kompaktangebot muss aus dem Beginn bestimmt werden, 
        /// da ein manuelle globale Erfassung des Zusagedatums nicht in der GUI vorgesehen ist.
        /// </summary>
        private void BelegeZusageDatumKompaktRechner()
        {
            // Only applies to the compact calculator, and only when the product has a start date
            // and pension data.
            BT_Produkt produkt = LebenProdukt;
            if (this.TAA != null && this.TAA.IstKompaktRechner())
            {
                if (produkt.Beginn_DateTime.HasValue && produkt.BAV != null)
                {
                    // Employer-financed plans take the start date as commitment date; all others
                    // use one month earlier, e.g. a start on day 15 gives day 15 of the previous
                    // month, and AddMonths shortens a day 31 to the last day of a shorter month.
                    if (produkt.IstArbeitgeberfinanzierteBav())
                    {
                        produkt.BAV.Zusagedatum_DateTime = produkt.Beginn_DateTime;
                    }
                    else
                    {
                        produkt.BAV.Zusagedatum_DateTime = produkt.Beginn_DateTime.Value.AddMonths(-1);
                    }
                }
            }
        }
    }
}
