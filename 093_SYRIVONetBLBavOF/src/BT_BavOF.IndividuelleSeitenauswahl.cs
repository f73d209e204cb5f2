/*
 * Builds trees of BT_ErfassungsfeldInfo entry fields for the BAV offer screen and writes edited
 * values back into the shared Daten. HoleIndividuelleSeitenauswahlErfassungsfelder assembles the
 * print-selection groups, reading LebenProdukt, TAA and the user's rights and leaving most group
 * building to BLLebenOF. GetBuzErfassungsfelder builds the BUZ group. When BUZ is impossible, it
 * also removes the non-main BT_ArbeitskraftAbsicherung elements from the product it inspects.
 * SetWertAngebot and SetWertBeratung walk the children of a submitted tab and dispatch each child
 * by its key to a matching setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;

namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Returns the output-scope selection field. Its choice list depends on whether a tax
        /// analysis with net history exists, on the BAV product and on inklIndividuell. The default
        /// is set in stages, so a preset from Voreinstellungen overrides the Wertkonto default.
        /// </summary>
        private BT_ErfassungsfeldInfo<string> GetEfiUmfangAusgabe(bool inklIndividuell)
        {
            var analyseSteuerlich = false;
            // SteuerlicheAnalyse is compared with true, so a null value counts as no tax analysis.
            // NettoVerlauf also needs at least one entry before the tax-related list entries are
            // offered.
            if (AnalyseDaten != null && AnalyseDaten.SteuerlicheAnalyse == true && AnalyseDaten.NettoVerlauf.Any())
            {
                analyseSteuerlich = true;
            }
            var tabELUmfangAusgabe = BT_BasisEfiFactory.UmfangAusgabeEfi;

            if (IstWertkonto)
            {
                // This is only a fallback default. A preset resolved below replaces it.
                tabELUmfangAusgabe.StandardWert = BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebot.Schluessel;
            }
            tabELUmfangAusgabe.AuswahlListe = BT_UmfangDerAusgabeReiterAusgabe.
                ListeFuerAngebotsseiteBav(analyseSteuerlich, BavProdukt(), inklIndividuell).ToList();
            var geschaeftsvorgang = null as BT_Geschaeftsvorgang;
            if (Voreinstellungen != null && Voreinstellungen.VoreinstellungsBL != null)
            {
                geschaeftsvorgang = Voreinstellungen.VoreinstellungsBL.Daten;
            }

            // geschaeftsvorgang stays null when there is no preset BL. If Create returns null, the
            // earlier default is kept.
            var StandardUmfangderAusgabe = BT_UmfangDerAusgabeReiterAusgabe.Create(geschaeftsvorgang);
            if (StandardUmfangderAusgabe != null)
            {
                tabELUmfangAusgabe.StandardWert = StandardUmfangderAusgabe.Schluessel;
            }
            return tabELUmfangAusgabe;
        }


        /// <summary>
        /// Group order in the returned list is the display order: offer/application, customer
        /// information, additional information, application attachments, extra health declarations.
        /// Each optional group is added only when its builder returns non-null.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> HoleIndividuelleSeitenauswahlErfassungsfelder()
        {
            var efis = new List<BT_ErfassungsfeldInfo>();

            var produkt = LebenProdukt;

            // For U-Kasse the label reads "Anmeldung" instead of "Antrag". This label is used in
            // both the group title and the application subgroup.
            var antragAnmeldung = IstUKasse ? "Anmeldung" : "Antrag";
            // Covers a serial BAV offer for a user who has the Berufsgruppe direct-entry right but
            // lacks the extended-limits right. In that case the whole offer/application group is
            // skipped, and only the groups after it are built.
            if (IstSerienangebotBAV && IstRechtVorhanden(BT_Rechtezugriff.DirekterfassungBerufsgruppe) && IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen) == false)
            {
            }
            else
            {
                // Angebot erstellen
                var gruppeAngebotAntrag = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotAntrag", "Angebot/" + antragAnmeldung);
                efis.Add(gruppeAngebotAntrag);
                var gruppeAngebot = BT_ErfassungsfeldFabrik.InfoBool("GruppeAngebot", "Angebot");
                // The offer checkbox is shown as an expander flagged Aktualisiert. BLLebenOF fills
                // it with the product's offer print options.
                gruppeAngebot.Typ = BT_Typ.Expander;
                gruppeAngebot.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                BLLebenOF.AddAngebotDruckauswahl(gruppeAngebot, produkt);

                gruppeAngebotAntrag.Add(gruppeAngebot);
                // Antrag erstellen
                var gruppeAntrag = BT_ErfassungsfeldFabrik.InfoBool("GruppeAntrag", antragAnmeldung);
                gruppeAntrag.Typ = BT_Typ.Expander;
                gruppeAntrag.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

                // For the outsourcing of a pension commitment without TALDAZA, a single contract gets
                // no application print selection.
                if (IstSerienangebotBAV == false &&
                    produkt.IstAuslagerungPensionszusage() &&
                    !produkt.HatAuslagerungTaldaza())
                {
                }
                else
                {
                    BLLebenOF.AddAntragDruckauswahl(gruppeAntrag, produkt);
                }

                if (IstAuslagerung)
                {
                    // With outsourcing and at least one further TAA, the application print options
                    // of the GetRaldatorProdukt product are appended to the same group.
                    if (TAA.WeitereTAAs.Count > 0)
                    {
                        // The child count is remembered before the append, so the loop suffixes
                        // only the newly added keys with "Taa2" and they stay distinct from the
                        // first product's keys. Example: with 4 existing children and 3 added,
                        // only indices 4 to 6 get the suffix.
                        var anfang = gruppeAntrag.KindInfos.Count;

                        var nvktProdukt = GetRaldatorProdukt();
                        BLLebenOF.AddAntragDruckauswahl(gruppeAntrag, nvktProdukt);
                        for (var i = anfang; i < gruppeAntrag.KindInfos.Count; i++)
                        {
                            var Info = gruppeAntrag.KindInfos[i];
                            Info.Schluessel += "Taa2";
                        }
                    }
                }
                gruppeAngebotAntrag.Add(gruppeAntrag);
                // The VVG consumer information group is offered only when there is no outsourcing.
                if (!IstAuslagerung)
                {
                    var verbVerGemaessVvg = BLLebenOF.GetGruppeVerbraucherinformationenGemaeßVVG(produkt, false);
                    if (verbVerGemaessVvg != null)
                    {
                        gruppeAngebotAntrag.Add(verbVerGemaessVvg);
                    }
                }
            }
            var gruppeKundeninformationen = BLLebenOF.GetGruppeKundenInformationenEfi(null);
            if (gruppeKundeninformationen != null)
            {
                // Sorts the customer information children by display text, in place, before the
                // group is added.
                gruppeKundeninformationen.KindInfos.Sort(BT_ErfassungsfeldInfo.VergleicheAnzeigeText);
                efis.Add(gruppeKundeninformationen);
            }
            var gruppeExpRente = GetGruppeZusatzinfos(produkt);
            if (gruppeExpRente != null)
            {
                // The group is added only if it has at least one child, so products with no
                // allowed additional information get no empty heading.
                if (gruppeExpRente.KindInfos.Any())
                {
                    efis.Add(gruppeExpRente);
                }
            }
            var antraglebenAnlagen = BLLebenOF.GetGruppeAnlagenZumAntragLebenEfi(produkt);
            if (antraglebenAnlagen != null)
            {
                efis.Add(antraglebenAnlagen);
            }
            var ergaenzungControlBoxesAnlage = BLLebenOF.GetGruppeZusaetzlicheErklaerungenZuDenGesundheitsfragenEfi(produkt);
            if (ergaenzungControlBoxesAnlage != null)
            {
                efis.Add(ergaenzungControlBoxesAnlage);
            }
            return efis;
        }

        /// <summary>
        /// Puts the additional-information checkboxes under the "GruppeVerkaufshilfen" heading.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeZusatzinfos(BT_Produkt produkt)
        {
            var gruppeExpRente = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVerkaufshilfen", "Zusätzliche Informationen");
            gruppeExpRente.KindInfos.AddRange(GetZusatzinfoEfis(produkt));
            return gruppeExpRente;
        }

        private List<BT_ErfassungsfeldInfo> GetZusatzinfoEfis(BT_Produkt produkt)
        {
            var zusatzinfoEfis = new List<BT_ErfassungsfeldInfo>();
            // Creates one checkbox per allowed Zusatzinfo for the product, then sorts them by
            // display text.
            var zusatzinfoInfos = BT_ZusatzinfoInfo.GetErlaubteZusatzinfos(produkt);
            foreach (var info in zusatzinfoInfos)
            {
                zusatzinfoEfis.Add(GetZusatzinfoEfi(info));
            }
            zusatzinfoEfis.Sort(BT_ErfassungsfeldInfo.VergleicheAnzeigeText);


            return zusatzinfoEfis;
        }

        private BT_ErfassungsfeldInfo<bool?> GetZusatzinfoEfi(BT_ZusatzinfoInfo verkaufshilfenInfo)
        {
            // The key is the DokumentId. The box starts checked when Daten already holds at least
            // one document request for that id and the current LebenProdukt.ID.
            var efi = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel(verkaufshilfenInfo.DokumentId, verkaufshilfenInfo.Text);
            var dokumentanforderungs = Daten.Dokumentanforderungen(verkaufshilfenInfo.DokumentId, LebenProdukt.ID);
            SortiereDokumente(dokumentanforderungs);
            efi.Wert = dokumentanforderungs.Any();
            return efi;
        }

        /// <summary>
        /// Throws on a null tab. Each child is dispatched by key, and keys not listed below are
        /// ignored.
        /// </summary>
        public void SetWertAngebot(BT_ErfassungsfeldInfo tabEfi)
        {
            if (tabEfi == null)
            {
                throw new ArgumentNullException("tabEfi");
            }
            foreach (var info in tabEfi.KindInfos)
            {
                switch (info.Schluessel)
                {
                    case "GruppeAnschrift":
                        // The address fields are wrapped in a new "GruppeAntragAllgemein"
                        // container for the application BL's general-data setter. That BL shares
                        // this object's Daten, so the values land there.
                        var blAntm = new BT_BLAntragOF
                        {
                            Daten = Daten
                        };
                        var efi = new BT_ErfassungsfeldInfo("GruppeAntragAllgemein");
                        efi.KindInfos.AddRange(info.KindInfos);
                        blAntm.SetWertAllgAntragsdaten(efi);
                        break;
                    case "GruppeVermittler":
                        BT_VermittlerBL.SetWertVermittler(new BT_BasisOF(Daten), info);
                        break;
                    case "GruppeAngebotsausgabe":
                        foreach (var efiInfo in info.KindInfos)
                        {
                            // Each output child is applied on its own, using LebenProdukt and TAA.
                            BLLebenOF.SetWertFuerAngebotsausgabe(efiInfo, LebenProdukt, TAA);

                        }

                        break;
                    case "ExpanderVerbraucherinformationenVVGaushaendigen":
                        // This passes all of the tab's children, not only this child, together
                        // with VvgEmailPartner.
                        BasisOF.SetWert(tabEfi.KindInfos, VvgEmailPartner);
                        break;
                }
            }
        }

        /// <summary>
        /// Throws on a null tab. A "bAVBB" child is passed back to SetWertBeratung, so its own
        /// children go through the same dispatch. Every other child is handled by a new
        /// BT_BeratungsbogenOF created for that child with Daten and the current user.
        /// </summary>
        public void SetWertBeratung(BT_ErfassungsfeldInfo tabEfi)
        {
            if (tabEfi == null)
            {
                throw new ArgumentNullException("tabEfi");
            }
            foreach (var info in tabEfi.KindInfos)
            {
                if (info.Schluessel == "bAVBB")
                {
                    SetWertBeratung(info);
                }
                else
                {
                    var blBavOf = new Beratungsbogen.BT_BeratungsbogenOF(Daten, AktuellerBenutzer);
                    blBavOf.SetWertBeratungsbogen(info);
                }
            }
        }


        /// <summary>
        /// Appends both name suffixes directly to Name, with no separator, as the long name.
        /// Example: "A" + "B" + "C" gives "ABC". It then clears the suffixes so they are not
        /// applied a second time. A null partner or two blank suffixes leave everything unchanged.
        /// </summary>
        private void BerichtigeLangenNamen(BT_Partner partner)
        {
            if (partner != null)
            {
                if (!string.IsNullOrWhiteSpace(partner.Namenszusatz1)
                    || !string.IsNullOrWhiteSpace(partner.Namenszusatz2))
                {
                    partner.SetNameLang(partner.Name + partner.Namenszusatz1 + partner.Namenszusatz2);
                    partner.Namenszusatz1 = null;
                    partner.Namenszusatz2 = null;
                }
            }
        }


        /// <summary>
        /// Returns a new list on every access. AddBuzEfis passes it to HatBuzR to decide whether
        /// BUZ pension fields are shown.
        /// </summary>
        protected List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> ErlaubteBuzAuspraegungen
        {
            get
            {
                var buzAuspraegungsListe = new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>
                {
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU,
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM
                };
                return buzAuspraegungsListe;
            }
        }

        /// <summary>
        /// Returns null when the main insurance is itself a BT_ArbeitskraftAbsicherung or the
        /// product is a Pensionskasse. Otherwise it returns the BUZ group with its yes/no field.
        /// This method modifies the product: it may remove elements and, through AddBuzEfis, clear
        /// BUZ Staffel values.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetBuzErfassungsfelder(BT_Produkt produkt, bool pruefen)
        {
            var hauptproduktVersicherung = produkt.GetHauptVersicherung();
            if (hauptproduktVersicherung is BT_ArbeitskraftAbsicherung || produkt.IstPensionskasse())
            {
                // keine BUZ anbieten
                produkt.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)x).IstHauptversicherung == false);
                return null;
            }
            var persVp = VersichertePerson;
            var eintrittsalter = persVp.GetEintrittsalterPerson(hauptproduktVersicherung);
            string buzRestriktion = null;
            var gruppeBuz = new BT_ErfassungsfeldInfo("GruppeBuz", "Berufsunfähigkeits-Zusatzversicherung");
            var tabEfBuz = BT_BavEFIs.BuzJaNein();
            // The restrictions are checked in order, and only the first match sets the message:
            // Honorar tariff, entry age above the BUZ maximum, then group special tariff.
            if (LebenProdukt.Variante == BT_EnumVarianteErweitert.Honorartarife_H)
            {
                buzRestriktion = "Bei diesem Tarif ist der Einschluss von Zusatzversicherungen nicht möglich";
            }
            else if (eintrittsalter != null && eintrittsalter.LaufzeitJahre > BT_ZVS_Buz.HoechsteintrittsalterBuz(produkt, AktuellerBenutzer))
            {
                buzRestriktion = "Aufgrund des Eintrittsalters kann keine BUZ abgeschlossen werden";
            }
            else if (hauptproduktVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BAV_Gruppensondertarif))
            {
                buzRestriktion = "Bei dem Gruppensondertarif ist der Einschluss einer BUZ nicht möglich";
            }
            // Any restriction forces the field to false and read-only with a restriction message.
            // It also strips the non-main Arbeitskraft elements so the product carries no BUZ.
            if (buzRestriktion != null)
            {
                tabEfBuz.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Restriktion, null, buzRestriktion));
                tabEfBuz.Wert = false;
                tabEfBuz.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                // Arbeitskraft entfernen, falls keine BUZ möglich ist
                produkt.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)x).IstHauptversicherung == false);
            }


            // For products without single payment, BUZ is blocked when the age at the end of
            // contribution payment is below maxvpBuz. Example: a Pensionszusage sets the limit to
            // 60, so an age of 58 triggers the restriction. No check runs when that age is null.
            if (produkt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
            {
                var alter = persVp.GetAlterPersonBeiBeitragzahlungsende(hauptproduktVersicherung);
                int? beitragszahldauer = alter?.LaufzeitJahre;
                var maxvpBuz = new BT_VersichertBisAlterHV(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA)).MinVP;
                if (IstPensionszusage)
                {
                    maxvpBuz = 60;
                }

                var berufskriterien = BT_LebenBerufe.GetBerufkriterien(persVp);
                if (berufskriterien != null)
                {
                    // Only a BuzMaxEndalter of exactly 55 changes the limit, and it then overrides
                    // even the Pensionszusage value of 60. Other nonzero values leave the limit as
                    // it is.
                    if (berufskriterien.BuzMaxEndalter != 0)
                        if (berufskriterien.BuzMaxEndalter == 55)
                            maxvpBuz = 55;
                }

                if (beitragszahldauer != null)
                {
                    if (beitragszahldauer < maxvpBuz)
                    {
                        // Unlike the restrictions above, this makes the field read-only but does
                        // not set its value to false.
                        tabEfBuz.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Restriktion, null, "Aufgrund der zu niedrigen Beitragszahldauer ist eine BUZ nicht möglich"));
                        tabEfBuz.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        // Arbeitskraft entfernen, falls keine BUZ möglich ist
                        produkt.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)x).IstHauptversicherung == false);

                    }
                }
            }
            // Binds the yes/no field to GetWertBuz and SetWertBuz before adding it to the group.
            tabEfBuz.AddTo(gruppeBuz, GetWertBuz, false, SetWertBuz, true);

            // Detail fields are added only when the product still has Arbeitskraft coverages for
            // the insured person.
            if (produkt.HatArbeitskraftAbsicherungen(persVp))
            {
                AddBuzEfis(gruppeBuz, produkt, persVp, pruefen);
            }
            return gruppeBuz;
        }

        /// <summary>
        /// Adds the premium-waiver fields, then BUZ pension fields when an allowed variant is
        /// present, then either the BU conditions or cleared Staffel values, and finally the
        /// surplus field.
        /// </summary>
        private void AddBuzEfis(BT_ErfassungsfeldInfo expanderBuz, BT_Produkt produkt, BT_Person vp,
                               bool pruefen)
        {
            AddBeitragsbefreiungEfis(expanderBuz, produkt, vp, pruefen);
            if (produkt.HatBuzR(ErlaubteBuzAuspraegungen, vp))
            {
                AddBuzRenteEfis(expanderBuz, produkt, vp, pruefen);
            }

            // im Falle einer ungeeigneten BUZ (BP, BR[d]) müssen die Staffeln der BUZ(en)
            // gelöscht werden:
            var buzen = produkt.GetBUZen();
            var buzBp = false;
            var buzRd = false;
            // Both flags stay false when there are no BUZ. BpErlaubt is evaluated for the first
            // BUZ only.
            if (buzen.Any())
            {
                buzBp = BT_ZVS_BuzBp.BpErlaubt(produkt, buzen.First(), vp, true);
                buzRd = produkt.HatBuzRd(vp);
            }


            var liquidation = produkt.IstLiquidationsversicherung();
            // BP allowed, Rd, or a liquidation insurance clears the Staffel of every BUZ and adds
            // no BU conditions field. Otherwise the conditions field receives the first BUZ, or
            // null when there is none.
            if (buzBp || buzRd || liquidation)
            {
                foreach (var buz in buzen)
                {
                    buz.Staffel = null;
                }
            }
            else
            {
                BLLebenOF.BuBedingungenEfiHinzufuegen(expanderBuz, produkt, vp, buzen.FirstOrDefault());
            }

            var tabEfiUeberschuesse = BT_BavEFIs.UeberschuesseBuz(produkt, AktuellerBenutzer, false);
            // For a serial offer in a Pensionsfonds, the surplus field binds to the product
            // through the serial-offer accessors. Otherwise it binds to the (product, person)
            // tuple through the BLLebenOF ZVS accessors.
            if (IstSerienangebotBAV && IstPensionsfonds)
            {
                tabEfiUeberschuesse.AddTo(expanderBuz, produkt, GetWertZVSSerienangebot, SetWertZVSSerienangebot, false);
            }
            else
            {
                tabEfiUeberschuesse.AddTo(expanderBuz, new Tuple<BT_Produkt, BT_Person>(produkt, vp),
                    BLLebenOF.GetWertZvsObj, BLLebenOF.SetWertInZvsObj, false);
            }
        }
    }
}
