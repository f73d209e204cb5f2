/*
 * Part of a care-insurance calculator that builds the short on-screen result, cleans up products
 * before a calculation and applies administration and product input fields. For each person with a
 * health product, BausteinProduktTabelle settles the daily amounts, adds the tariffs if they are
 * missing, runs the calculation and then writes either error rows or premium rows and a per-person
 * expander. AktionenVorRechnung removes the products of people who do not want care cover, then
 * hands over to the base class. SetEinstellungErfassungsfelder and SetProduktErfassungsfelder
 * route input fields by key, the first to the preset and program-setting data, the second to each
 * person's product.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using System.Xml.Serialization;
using SYRIVO.Net.BL.Kranken.Datenbank;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
    public partial class BT_PflegeRechnerOF : BT_KrankenOF
    {
        #region Ausgaben


        /// <summary>
        /// Walks every BT_Person in PartnerListe and skips anyone without a health product or birth
        /// date. Because the calculation runs inside the loop, each person's tariffs are added
        /// before Berechne is called for that person, and every person triggers a separate
        /// Berechne(false).
        /// </summary>
        protected void BausteinProduktTabelle(List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            // Ensures the combined premium rows are written at most once per call, for the first
            // person whose three gaps are all non-zero.
            bool fix = false;
            // Counts only the VN's children that get an expander, so their titles are numbered 1.,
            // 2., … in loop order.
            int kinder = 0;
            foreach (BT_Person pp in PartnerListe.OfType<BT_Person>())
            {
                var krankenprodukt = HoleKrankenProdukt(pp);
                if (krankenprodukt == null)
                    continue;

                if (pp.Geburtsdatum_DateTime != null)
                {

                    // All four amounts default to 0 and stay 0 when neither FestesLand nor
                    // FesteWerte is true; in that case no tariffs are added below.
                    int f1 = 0; int f2 = 0; int f3 = 0; int sf = 0;
                    if (FestesLand == true)
                    {
                        // Gap levels 1 and 2 feed PTF1 and PTF2, and level 3 is passed as the
                        // third argument. A null gap counts as 0, and any tariff key missing from
                        // the proposal leaves its amount at 0.
                        decimal? ff1 = BerechnePflegeLuecke(pp, 1);
                        decimal? ff2 = BerechnePflegeLuecke(pp, 2);
                        decimal? fsf = BerechnePflegeLuecke(pp, 3);

                        var ff = berechnePflegeVorschlag(ff1 ?? 0, ff2 ?? 0, fsf ?? 0);
                        if (ff.ContainsKey(BT_Tarif.KV_TARIFE.PTF1))
                        {
                            f1 = ff[BT_Tarif.KV_TARIFE.PTF1];
                        }

                        if (ff.ContainsKey(BT_Tarif.KV_TARIFE.PTF2))
                        {
                            f2 = ff[BT_Tarif.KV_TARIFE.PTF2];
                        }

                        if (ff.ContainsKey(BT_Tarif.KV_TARIFE.PTF3))
                        {
                            f3 = ff[BT_Tarif.KV_TARIFE.PTF3];
                        }

                        if (ff.ContainsKey(BT_Tarif.KV_TARIFE.PTS))
                        {
                            sf = ff[BT_Tarif.KV_TARIFE.PTS];
                        }
                    }
                    else
                    {
                        // FesteWerte is consulted only when FestesLand is not true, so the
                        // computed proposal takes precedence over the fixed values.
                        if (FesteWerte == true)
                        {

                            // Each fixed rate is applied only when it is set; otherwise the
                            // default 0 is kept.
                            if (PflegeDaten.TagessatzPTF1Fest != null)
                                f1 = (int)PflegeDaten.TagessatzPTF1Fest;
                            if (PflegeDaten.TagessatzPTF2Fest != null)
                                f2 = (int)PflegeDaten.TagessatzPTF2Fest;
                            if (PflegeDaten.TagessatzPTF3Fest != null)
                                f3 = (int)PflegeDaten.TagessatzPTF3Fest;
                            if (PflegeDaten.TagessatzPTSFest != null)
                                sf = (int)PflegeDaten.TagessatzPTSFest;
                        }
                    }

                    if (FesteWerte == true || FestesLand == true)
                    {
                        // The four tariffs are added only when the product has no tariff for which
                        // IstTagegeld is true, so existing daily-benefit tariffs are never
                        // replaced here. Each new tariff takes the product's start date.
                        if (krankenprodukt.Elementarprodukt.OfType<BT_Tarif>().Any(_ep => _ep.IstTagegeld()) == false)
                        {
                            var bkt = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PTS, sf); //keine hier vorhanden -> hinzufügen,
                            bkt.Beginn_DateTime = krankenprodukt.Beginn_DateTime;
                            krankenprodukt.Elementarprodukt.Add(bkt);
                            bkt = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PTF1, f1); //keine hier vorhanden -> hinzufügen,
                            bkt.Beginn_DateTime = krankenprodukt.Beginn_DateTime;
                            krankenprodukt.Elementarprodukt.Add(bkt);
                            bkt = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PTF2, f2); //keine hier vorhanden -> hinzufügen,
                            bkt.Beginn_DateTime = krankenprodukt.Beginn_DateTime;
                            krankenprodukt.Elementarprodukt.Add(bkt);
                            bkt = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PTF3, f3); //keine hier vorhanden -> hinzufügen,
                            bkt.Beginn_DateTime = krankenprodukt.Beginn_DateTime;
                            krankenprodukt.Elementarprodukt.Add(bkt);
                        }
                    }

                    // Only messages of type Fehler are kept; if any exist, the error block
                    // replaces all further output for this person, including the expander.
                    var meldung = Berechne(false).Where(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler).ToList();

                    if (meldung.Any())
                    {
                       _kurzAusgabe.AddRange(BausteinFehlerBerechnung(meldung));
                    }

                    else
                    {
                        // The combined total is shown only when more than one person has both a
                        // health product and wants care cover. The count is re-evaluated for each
                        // person until fix becomes true.
                        if (fix == false && PartnerListe.OfType<BT_Person>().Count(_p => HoleKrankenProdukt(_p) != null && _p.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Pflege)) > 1)
                        {
                            var ww = BerechnePflegeLuecke(pp, 1);

                            // Because the checks are nested, gap levels 2 and 3 are computed only
                            // when the earlier level is neither null nor 0.
                            if (ww != 0 && ww != null)
                            {
                                ww = BerechnePflegeLuecke(pp, 2);

                                if (ww != 0 && ww != null)
                                {
                                    ww = BerechnePflegeLuecke(pp, 3);

                                    if (ww != 0 && ww != null)
                                    {
                                        
                                        // Sums the gross premium of every health product, across
                                        // all sales products, whose first insured person wants
                                        // care cover and whose Beitrag is set.
                                        decimal beitrag = Verkaufsproduktlist.SelectMany(_vp => _vp.Produkt.OfType<BT_KrankenProdukt>().Where(_kp => GetAbsicherungGewuenscht(_kp.VersichertePerson.FirstOrDefault(), BT_ST_Versorgungsart.Pflege) && _kp.Beitrag != null)).Sum(_p => _p.Get_Bruttobeitrag());
                                        // Any non-yearly payment mode gets the plain monthly
                                        // label; yearly or unset gets the bold label. In both
                                        // cases the same summed value is shown.
                                        if (krankenprodukt.GewuenschteZahlungsweise != null && krankenprodukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Jaehrlich_1)
                                            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("monatlicher Beitrag für alle versicherten Personen: ", beitrag, true));
                                        else
                                            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Beitrag für alle versicherten Personen: ", beitrag, true));

                                        fix = true;

                                        if (krankenprodukt.GewuenschteZahlungsweise != null && krankenprodukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Jaehrlich_1)
                                        {
                                            // Both factors start at 1, so a non-yearly mode
                                            // outside the three cases shows the sum unchanged. For
                                            // example, monthly with a sum of 50 gives 50 * 12 *
                                            // 0.96 = 576, and half-yearly with 100 gives 100 * 3 *
                                            // 0.99 = 297.
                                            decimal zzk = 1;
                                            decimal jzk = 1;

                                            if (krankenprodukt.GewuenschteZahlungsweise != null)
                                                switch (krankenprodukt.GewuenschteZahlungsweise)
                                                {
                                                    case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                                        zzk = 0.99m;
                                                        jzk = 3;
                                                        break;
                                                    case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                                        zzk = 0.98m;
                                                        jzk = 6;
                                                        break;
                                                    case BT_ST_Zahlungsweise.Monatlich_8:
                                                        zzk = 0.96m;
                                                        jzk = 12;
                                                        break;

                                                }

                                            // The label is the text form of the payment mode
                                            // followed by the fixed suffix; the value is shown
                                            // with 2 as the extra argument.
                                            string lll = BT_EnumToString.Zahlweise(krankenprodukt.GewuenschteZahlungsweise) + " zu zahlender Beitrag";
                                            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(lll, beitrag * jzk * zzk, 2, true));
                                        }
                                    }
                                }
                            }

                        }

                        // The two empty rows are written for every person without errors, whether
                        // or not the total was shown.
                        _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                        // Only persons who want care cover get an expander; its content is filled
                        // after it is added to the list, first with premium details and then with
                        // care-case details.
                        if (pp.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Pflege))
                        {
                            var exp = new BT_ExpanderObjekt();
                            exp.AnzeigeText = "Pflegeabsicherung für " + GetKundenbezeichnung(pp);
                            // A person counts as a child when any relation of type Kind,
                            // Pflegekind or Stiefkind points to VN_ID; only then does the title
                            // carry the running number.
                            if (pp.Partnerbeziehung != null && pp.Partnerbeziehung.Any(_bez => (_bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || _bez.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || _bez.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04) && _bez.PartnerID == VN_ID))
                            {
                                kinder++;
                                exp.AnzeigeText = "Pflegeabsicherung für " + kinder + ". " + GetKundenbezeichnung(pp);
                            }

                            _kurzAusgabe.Add(exp);
                            BausteinAbsicherungUndBeitrag(exp,pp);
                            BausteinAbsicherungImPflegefall(exp,pp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the payment-mode row only for a non-null product whose requested payment mode is
        /// set and is not yearly; otherwise the list is left unchanged.
        /// </summary>
        public void AnzeigeGesamtBeitragNachZahlweise(List<BT_AusgabeObjekt> _ausgabe, BT_KrankenProdukt kprodukt)
        {
            if (kprodukt == null)
                return;

            if (kprodukt.GewuenschteZahlungsweise != null && kprodukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Jaehrlich_1)
            {
                _ausgabe.Add(ZahlweisenZeile(kprodukt));
            }
        }

        #endregion

        /// <summary>
        /// Products of persons who do not want care cover are deleted first, so the base
        /// preparation and the later calculation only see wanted products.
        /// </summary>
        public override void AktionenVorRechnung(bool _zuschlaegeImmerUebernehmen = false, bool _aufrufAusBerechnung = false)
        {
            foreach (var p in PartnerListe.OfType<BT_Person>())
            {
                if (HoleKrankenProdukt(p) != null && p.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Pflege) == false)
                {
                    LoescheKrankenProduktFuerPerson(p);
                }
            }

            base.AktionenVorRechnung(_zuschlaegeImmerUebernehmen, _aufrufAusBerechnung);
        }




        /// <summary>
        /// Starts from the product's current PTF1–PTF3 daily amounts, with 0 when missing, and
        /// overrides each one from the matching FesteinstellungPTF child field. When the resulting
        /// sum is above 0 but below MinAbsicherungPTFStufe3, PTF3 is reset to cover the shortfall;
        /// a sum of 0 changes nothing.
        /// </summary>
        protected void SetzeWertePTFVorab(BT_KrankenProdukt _produkt, BT_ErfassungsfeldInfo _efi)
        {
            if (_produkt == null || _efi == null) { return; }

            int nmf1 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF1) ?? 0;
            int nmf2 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF2) ?? 0;
            int nmf3 = _produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTF3) ?? 0;

            foreach (var kef in _efi.KindInfos)
            {

                if (kef.Schluessel == "FesteinstellungPTF1")
                {
                    // Locally a null field value counts as 0, but the nullable value itself is
                    // passed to SetzeOderLoescheTagegeld.
                    nmf1 = kef.WertZahl() ?? 0;
                    _produkt.SetzeOderLoescheTagegeld(kef.WertZahl(), BT_Tarif.KV_TARIFE.PTF1.ToString());
                }
                if (kef.Schluessel == "FesteinstellungPTF2")
                {
                    nmf2 = kef.WertZahl() ?? 0;
                    _produkt.SetzeOderLoescheTagegeld(kef.WertZahl(), BT_Tarif.KV_TARIFE.PTF2.ToString());
                }
                if (kef.Schluessel == "FesteinstellungPTF3")
                {
                    nmf3 = kef.WertZahl() ?? 0;
                    _produkt.SetzeOderLoescheTagegeld(kef.WertZahl(), BT_Tarif.KV_TARIFE.PTF3.ToString());
                }
            }

            // The shortfall is taken from PTF1 and PTF2 only and replaces the previous PTF3. For
            // example, 10 and 20 with a minimum of 50 would set PTF3 to 20.
            if ((nmf1 + nmf2 + nmf3) < BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 && (nmf1 + nmf2 + nmf3) != 0)
            {
                int unter = BT_KrankenBegrenzungen.MinAbsicherungPTFStufe3 - (nmf1 + nmf2);
                SetzeOderLoescheTarifUndTagegeld(_produkt, BT_Tarif.KV_TARIFE.PTF3, unter, 1);
            }
        }

        #region Erfassung

        /// <summary>
        /// Erfassungsfelder der Administration setzen
        /// </summary>
        /// <param name="_erfassungsfeldInfo">Erfassungsfelder</param>
        public override void SetEinstellungErfassungsfelder(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
        {
            try
            {
                foreach (var efi in _erfassungsfeldInfo)
                {
                    // Within this switch, continue moves straight on to the next field; any key
                    // not listed falls through without action.
                    switch (efi.Schluessel)
                    {
                        case "GruppeTarifKopf":
                            {

                                // Initialisieren, falls noch nicht geschehen
                                if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_PflegerechnerDaten>().Any() == false)
                                {
                                    Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_PflegerechnerDaten());
                                }

                                var _tarif = efi["Rabattstufe"].WertText();

                                var pp = RechnerFuerVoreinstellungen.TAA.Verkaufsprodukt.FirstOrDefault();

                                if (pp == null) continue;

                                var k = pp.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();

                                if (k == null) continue;

                                // The text "Gruppenversicherung" selects weighted premium sums;
                                // any other value, including null, selects benefit payout. Only
                                // the first health product of the first preset sales product is
                                // changed.
                                k.Berechnungsgrundlage = _tarif == "Gruppenversicherung" ? BT_ST_Berechnungsgrundlage.gewichteteBeitragssummen : BT_ST_Berechnungsgrundlage.Leistungsauszahlung;


                            }

                            continue;

                        case "ExpanderModulUeberschrift":
                            // Nested fields under a module heading are processed by recursion with
                            // the same key rules.
                            SetEinstellungErfassungsfelder(efi.KindInfos);
                            continue;

                        case "nld_varx1":
                            {
                                // Only the children of the first GruppeProgrammeinstellungen group
                                // are applied; if that group is missing, the field is skipped.
                                var programmeinstellungen = efi.KindInfos.FirstOrDefault(_k => _k.Schluessel == "GruppeProgrammeinstellungen");

                                if (programmeinstellungen == null) continue;

                                foreach (var kef in programmeinstellungen.KindInfos)
                                {
                                    SetWertProgrammeinstellungen(kef);
                                }
                            }

                            continue;

                        case "GruppeVoreinstellungen":

                            SetWertVoreinstellungen(efi, PflegeDaten);

                            continue;
                    }

                }

                // The base class receives the full list afterwards, including the fields already
                // handled here.
                base.SetEinstellungErfassungsfelder(_erfassungsfeldInfo);
            }

            catch (Exception _ausnahme)
            {
                // The exception is logged and then rethrown, so callers still see the failure.
                Log4BT.Fehler(BT_LogBereich.BenutzerOberflaeche, _ausnahme);
                throw;
            }

        }

        /// <summary>
        /// Erfassungsfelder setzen
        /// </summary>
        /// <param name="_erfassungsfeldInfo">Erfassungsfelder</param>
        public override void SetProduktErfassungsfelder(List<BT_ErfassungsfeldInfo> _erfassungsfeldInfo)
        {
            try
            {
                // Customer, partner and child fields are applied before the tariff group, so the
                // people exist when their products are looked up below.
                SetKundeErfassungsfelder(_erfassungsfeldInfo);
                SetPartnerErfassungsfelder(_erfassungsfeldInfo);
                SetKinderErfassungsfelder(_erfassungsfeldInfo);

                // Looks for the GruppeTarif field inside a module heading; without it, no product
                // fields are applied.
                var expanderproduk = GetEfi(_erfassungsfeldInfo, new[] { "ExpanderModulUeberschrift" }, efi => efi.Schluessel == "GruppeTarif");

                if (expanderproduk == null)
                    return;

                var kunde = getKunde();
                var partner = getPartner();

                // A single counter is shared by the child-named fields and GruppeKinder, so
                // together they assign the customer's children in order.
                int key = 0;
                foreach (var efi in expanderproduk.KindInfos)
                {
                    efi.SetElternKindBeziehung();
                    if (efi.Schluessel.Contains("kind") || efi.Schluessel.Contains("Kind"))
                    {
                        // The counter advances only when a child exists at that position, so a
                        // missing child does not move later fields on.
                        var kidd = GetKind(getKunde(), key);

                        if (kidd != null)
                        {
                            var kranken = HoleKrankenProdukt(kidd.PartnerID);

                            foreach (var kie in efi.KindInfos)
                            {
                                SetWertProdukt(kie, kranken);
                            }

                            key++;
                        }

                        continue;
                    }

                    switch (efi.Schluessel)
                    {
                        case "GruppeTarifKunde":
                        case "GruppeTarifKundeA":
                            //kunde

                            SetProduktErfassungsfelderTarifKundePTF(kunde, efi);

                            continue;

                        case "GruppeTarifPartner":

                            SetProduktErfassungsfelderTarifKundePTF(partner, efi);

                            continue;

                        case "GruppeKinder":

                            var kind = GetKind(getKunde(), key);
                            SetProduktErfassungsfelderTarifKundePTF(kind, efi);
                            // Unlike the branch above, this case advances the counter even when
                            // GetKind returns null.
                            key++;
                            continue;


                    }
                    // Every remaining field is written to the VN's health product.
                    var produkt = HoleKrankenProdukt(VN_ID);
                    SetWertProdukt(efi, produkt);
                }
            }
            catch (Exception _ausnahme)
            {
                // Unlike SetEinstellungErfassungsfelder, a failure here is not rethrown but added
                // as a calculation-view error message carrying the exception text.
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.BeitragsberechnungsfehlerAnsicht, "Fehler in SetProduktErfassungsfelder: " + _ausnahme.Message));
            }
        }

        #endregion

    }




}
