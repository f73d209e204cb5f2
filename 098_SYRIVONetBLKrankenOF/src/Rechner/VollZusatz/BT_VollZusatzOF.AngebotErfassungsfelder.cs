/*
 * Builds the tree of entry fields for the health insurance offer screen and returns it, with a
 * start-module group at its root. The module name is worked out once and cached in
 * _VollZusatzModulName. This has to happen before Daten.Modulname is overwritten with the offer
 * identifier, because later calls only see the overwritten value. Next come the start-date and
 * insurance-type fields (skipped for offer-plus), then customer, partner and children groups.
 * Completeness checks on each person set the pruefenKnopf flag. That flag decides whether an
 * incomplete-fields group or the overall contract group is attached. Along the way
 * TAA.Berechnungsmodus may be switched to SELEKTIV, and some tariffs on the customer's product are
 * passed to SetzeOderLoescheTarif.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

#endregion

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
    public partial class BT_VollZusatzOF : BT_KrankenOF
    {
        /// <summary>
        /// The result holds startModul first, possibly followed by a debug-button group. All person
        /// groups, the incomplete-fields group, the contract group and the button row hang below
        /// startModul rather than in the list itself.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetAngebotErfassungsfelder(bool pruefen)
        {
            // The cached name is only derived while still empty, so later calls keep the first
            // value. The default "Krankenversicherung" is kept when Daten.Modulname is empty or at
            // most three characters long. Otherwise its first three characters are dropped; for
            // example, a ten-character name leaves its last seven.
            if (String.IsNullOrEmpty(_VollZusatzModulName))
            {
                _VollZusatzModulName = "Krankenversicherung";
                if (!String.IsNullOrEmpty(Daten.Modulname) && Daten.Modulname.Length > 3)
                    _VollZusatzModulName = Daten.Modulname.Substring(3);
            }
			
			// identifikation angebot/antrag
			Daten.Modulname = SYRIVO.Net.Global.Version.Modul.KrankenOF.ToString();
			
            // startModul is the root group that every later field, group and button row is
            // attached to before it is added to efis.
            BT_ErfassungsfeldInfo startModul = BT_BasisOF.GetStartModulGruppe();
            var efis = new List<BT_ErfassungsfeldInfo>();

            // Gruppen nach Personen anlegen
            BT_KrankenProdukt krankenProdukt = KrankenProdukt(getKunde());

            if (KrankenProdukt(getPartner()) != null || AnzahlKinder > 0)
            {
                TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.SELEKTIV;
            }

            // Offer-plus skips both the start-date field and the insurance-type selection, so
            // neither is attached to startModul in that case.
            if (!TAA.IstAngebotPlus())
            {
                BT_ErfassungsfeldInfo<DateTime?> pInfoVB = GetVersicherungsbeginnEfi(krankenProdukt);
                // The default start is the date NaechsterMonatsErster returns when the module name
                // lacks "voll" in any letter case. Otherwise one month is added, so a returned
                // first of March becomes the first of April.
                pInfoVB.StandardWert = _VollZusatzModulName.ToLower().Contains("voll") ? BT_AllgemeineFunktionen.NaechsterMonatsErster().AddMonths(1) : BT_AllgemeineFunktionen.NaechsterMonatsErster(); 
                pInfoVB.UpdateNoetig = true;
                // The getter/setter pair binds the field to krankenProdukt, and the computed
                // default is passed as the fallback value.
                pInfoVB.AddTo(startModul, krankenProdukt, GetWertProduktObj, pInfoVB.StandardWert, SetWertProduktObj);

                // Versicherungsart-Combo-Box nach Personengruppe
                BT_ErfassungsfeldInfo<string> pIVersicherungsArt = BT_KrankenEfiFactory.VersicherungsArtEfi;
                pIVersicherungsArt.DatenPaare = null;
                // This fixed list of three entries is only a fallback. It is replaced below when
                // both the customer person and the product exist.
                pIVersicherungsArt.AuswahlListe = new List<BT_AuswahlEintrag<string>> { BT_VersicherungsartInfo.Vollversicherung,
                                                                                        BT_VersicherungsartInfo.Zusatzversicherung,
                                                                                        BT_VersicherungsartInfo.OptionVollversicherung};
                if (KundeAlsPerson != null && krankenProdukt != null)
                {
                    // The customer's job criteria feed the person-specific selection list. Any
                    // hint text produced alongside it is attached to the field.
                    BT_Berufkriterien berufkriterien = GetBerufkriterien(Daten, KundeAlsPerson, false);
                    string hinweis;
                    pIVersicherungsArt.AuswahlListe = BT_VersicherungsartInfo.AuswahlListe(KundeAlsPerson, krankenProdukt, berufkriterien, out hinweis, AktuellerBenutzer);
                    pIVersicherungsArt.AddHinweis(hinweis);
                }
                // A default key is only set for names starting with "Vollvers" or "Zusatzvers".
                // For any other name StandardWert is left as the factory set it.
                if (_VollZusatzModulName.StartsWith("Vollvers"))
                    pIVersicherungsArt.StandardWert = BT_VersicherungsartInfo.Vollversicherung.Schluessel;
                else if (_VollZusatzModulName.StartsWith("Zusatzvers"))
                    pIVersicherungsArt.StandardWert = BT_VersicherungsartInfo.Zusatzversicherung.Schluessel;
                pIVersicherungsArt.AddTo(startModul, krankenProdukt, GetWertProduktObj, SetWertProduktObj);
            }
            BT_ErfassungsfeldInfo pOberpunktPersonen = BT_ErfassungsfeldFabrik.InfoOberpunkt("Personen", "Personendaten");
            pOberpunktPersonen.Uid = "GruppePersonen";
            var personenInfos = new List<BT_ErfassungsfeldInfo>();
            // Kunde-Gruppe
            BT_ErfassungsfeldInfo pGruppeKunde = GetGruppeKunde(true, true, true, PflegedatenErwachsene, false, false, false, false);
            if (pGruppeKunde != null)
            {
                pGruppeKunde.Uid = "GruppeKunde";
                // With only the customer insured, the group is keyed "GruppeVN" and shown bold.
                // Otherwise it is keyed "GruppeVNA" with the bold flag removed. Both variants are
                // marked display-only below.
                if (KrankenProdukt(getPartner()) == null && AnzahlKinder == 0)
                {
                    pGruppeKunde.Schluessel = "GruppeVN";
                    pGruppeKunde.UpdateNoetig = true;
                    pGruppeKunde.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
                }
                else
                {
                    pGruppeKunde.Schluessel = "GruppeVNA";
                    pGruppeKunde.UpdateNoetig = true;
                    pGruppeKunde.RemoveKennzeichen(BT_Kennzeichen.AnzeigeFett);
                }
                pGruppeKunde.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                personenInfos.Add(pGruppeKunde);
            }

            // Partner-Gruppe
            BT_ErfassungsfeldInfo pGruppePartner = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppePartner", "Partner");
            if (KrankenProdukt(getPartner()) != null)
            {
                pGruppePartner.Uid = "GruppePartner";
                pGruppePartner = GetGruppePartner(true, PflegedatenErwachsene, true, false, false);
                if (pGruppePartner != null)
                    personenInfos.Add(pGruppePartner);
            }

            // Kinder-Gruppe
            BT_ErfassungsfeldInfo pGruppeKinder = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKinder", "Zu versichernde Kinder");
            // As with the partner, the placeholder stays when no children are counted. A null
            // result from GetGruppeKinder leaves pGruppeKinder null, so every flagging step below
            // checks it first.
            if (AnzahlKinder > 0)
            {
                pGruppeKinder = GetGruppeKinder(PflegedatenJugendliche, true, false, false);
                if (pGruppeKinder != null)
                {
                    pGruppeKinder.Uid = "GruppeKinder";
                    personenInfos.Add(pGruppeKinder);
                }
                if (getKunde() != null)
                {
                    DateTime? Geburtsdatum = getKunde().Geburtsdatum_DateTime;
                    // A customer whose birth date does not yield a DateTime marks the children
                    // group with an unrated error, not the customer group.
                    if (!Geburtsdatum.HasValue)
                    {
                        if (pGruppeKinder != null)
                            pGruppeKinder.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
                    }
                }
                var kinder = new List<BT_Partner>();
                if (PartnerListe != null)
                {
                    // Children are partners that have a relationship to either the customer
                    // (VN_ID) or the partner, of type child, foster child or stepchild.
                    kinder.AddRange(PartnerListe.Where(x => x.Partnerbeziehung.Any(y => (y.PartnerID.Equals(VN_ID) || (getPartner() != null && y.PartnerID.Equals(getPartner().PartnerID))) && y.Art != null && (y.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || y.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || y.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04))));
					
                    if (kinder != null && kinder.Count > 0)
                    {
                        foreach (BT_Partner kind in kinder)
                        {
                            var kindesPerson = kind as BT_Person;
                            if (kindesPerson.Geburtsdatum_Datum != null)
                            {
                                DateTime? Geburtsdatum = kindesPerson.Geburtsdatum_DateTime;
                                if (!Geburtsdatum.HasValue)
                                {
                                    if (pGruppeKinder != null)
                                        pGruppeKinder.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
                                }
                            }
                        }
                    }
                }
            }

            if (TAA.HatKranken())
            {
                foreach (BT_Verkaufsprodukt vp in TAA.Verkaufsprodukt)
                {
                    foreach (BT_Produkt p in vp.Produkt)
                    {
                        if (p is BT_KrankenProdukt)
                        {
                            foreach (BT_VersichertePerson vper in (p as BT_KrankenProdukt).VersichertePerson)
                            {
                                if ((vper.PartnerID == KundeAlsPerson.PartnerID) && vp.Produkt.Count > 1 && p.Elementarprodukt != null && p.Elementarprodukt.Count == 0)
                                {
                                    break;
                                }
                            }
                            if (HoleKrankenProdukt(KundeAlsPerson) == null)
                                break;
                        }
                    }
                }
            }
            bool pruefenKnopf = false;
            if (getKunde() != null && (getKunde().Geschlecht != null) && (getKunde().Geburtsdatum_Datum != null) && (getKunde().Geburtsdatum_Datum.Length == 10))
            {
                if (KrankenProdukt(getKunde()) != null)
                {
                    BT_Berufkriterien berufkriterien = GetBerufkriterien(Daten, KundeAlsPerson, false);
                    // A job entered in Berufstaetigkeit.KVBeruf that the job criteria did not find
                    // still requires checking.
                    if (berufkriterien != null && berufkriterien.BerufGefunden == false)
                    {
                        if (getKunde().Berufstaetigkeit != null && getKunde().Berufstaetigkeit.KVBeruf != null)
                            pruefenKnopf = true;
                    }

                    if (getKunde().Berufstaetigkeit != null
                        && getKunde().Berufstaetigkeit.StellungImBeruf != null
                        && !String.IsNullOrEmpty(getKunde().Berufstaetigkeit.KVBeruf)
                        && !String.IsNullOrEmpty(Convert.ToString(getKunde().Berufstaetigkeit.StellungImBeruf.Wert)))
                    {
                        // Self-employed persons and freelancers lose the four GPZB_ tariff
                        // variants whatever their start date. If SelbststaendigSeit_Datum is
                        // missing or shorter than ten characters, GPZB is also passed with false
                        // and checking is required.
                        if ((getKunde().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04)
                            || (getKunde().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05))
                        {
                            if (getKunde().Berufstaetigkeit.SelbststaendigSeit_Datum == null || getKunde().Berufstaetigkeit.SelbststaendigSeit_Datum.Length < 10)
                            {
                                pruefenKnopf = true;
                                if (krankenProdukt != null)
                                    krankenProdukt.SetzeOderLoescheTarif(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.GPZB.ToString(), false);
                            }
                            if (krankenProdukt != null)
                            {
                                krankenProdukt.SetzeOderLoescheTarif(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.GPZB_160.ToString(), false);
                                krankenProdukt.SetzeOderLoescheTarif(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.GPZB_100.ToString(), false);
                                krankenProdukt.SetzeOderLoescheTarif(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.GPZB_120.ToString(), false);
                                krankenProdukt.SetzeOderLoescheTarif(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.GPZB_140.ToString(), false);
                            }
                        }
                    }
                    else
                    {
                        // When the customer's job data is incomplete, checking is required if the
                        // product maps to full insurance or the offer is offer-plus.
                        BT_AuswahlEintrag<string> ae = BT_VersicherungsartInfo.Create(HoleKrankenProdukt(KundeAlsPerson));
                        if (ae != null)
                            if (ae == BT_VersicherungsartInfo.Vollversicherung)
                                pruefenKnopf = true;
                        if (TAA.IstAngebotPlus())
                            pruefenKnopf = true;
                    }
                }
            }
            else
            {
                if (getPartner() == null && AnzahlKinder == 0)
                    pruefenKnopf = true;
            }

            // A customer product whose insurance type cannot be mapped to a selection entry always
            // requires checking outside offer-plus.
            if (!TAA.IstAngebotPlus() && HoleKrankenProdukt(KundeAlsPerson) != null && BT_VersicherungsartInfo.Create(HoleKrankenProdukt(KundeAlsPerson)) == null)
            {
                pruefenKnopf = true;
            }

            if (getPartner() != null && KrankenProdukt(getPartner()) != null)
            {
                // Partner checks use the partner's own job criteria. An unfound job requires
                // checking.
                BT_Berufkriterien berufkriterien = GetBerufkriterien(Daten, getPartner(), false);
                if (berufkriterien != null)
                {
                    if (berufkriterien.BerufGefunden == false)
                        pruefenKnopf = true;
                }
                if (getPartner().Geschlecht != null && (getPartner().Geburtsdatum_Datum != null) && (getPartner().Geburtsdatum_Datum.Length == 10)
                    && getPartner().Berufstaetigkeit != null && getPartner().Berufstaetigkeit.StellungImBeruf != null
                    && !String.IsNullOrEmpty(getPartner().Berufstaetigkeit.KVBeruf)
                    && !String.IsNullOrEmpty(Convert.ToString(getPartner().Berufstaetigkeit.StellungImBeruf.Wert)))
                {
                    // A self-employed or freelancing partner without a full ten-character start
                    // date only flags the partner group; pruefenKnopf is not set by this case.
                    // Missing base data, by contrast, sets both.
                    if (((getPartner().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04)
                        || (getPartner().Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05)) &&
                        ((getPartner().Berufstaetigkeit.SelbststaendigSeit_Datum == null || getPartner().Berufstaetigkeit.SelbststaendigSeit_Datum.Length < 10) && pGruppePartner != null))
                        pGruppePartner.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
                }
                else
                {
                    if (pGruppePartner != null)
                    {
                        pruefenKnopf = true;
                        pGruppePartner.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
                    }
                }
            }
            if (AnzahlKinder > 0)
            {
                var kinder = new List<BT_Partner>();
                if (PartnerListe != null)
                {
                    kinder.AddRange(PartnerListe.Where(x => x.Partnerbeziehung.Any(y => (y.PartnerID.Equals(VN_ID) || (getPartner() != null && y.PartnerID.Equals(getPartner().PartnerID))) && y.Art != null && (y.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || y.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || y.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04))));
				}
                if (kinder != null && kinder.Count > 0)
                {
                    foreach (BT_Partner kind in kinder)
                    {
                        var kindesPerson = kind as BT_Person;

                        // Children with no gender or a birth-date string shorter than ten
                        // characters only flag the children group; pruefenKnopf is not changed.
                        if (kindesPerson.Geschlecht == null || (kindesPerson.Geburtsdatum_Datum == null) || (kindesPerson.Geburtsdatum_Datum.Length < 10))
                        {
                            if (pGruppeKinder != null)
                            {
                                pGruppeKinder.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
                            }
                        }
                    }
                }
            }

            // With nobody insured, an information message is attached to the "KundeVersichern"
            // checkbox of the first person group.
            if (KrankenProdukt(getKunde()) == null
                && KrankenProdukt(getPartner()) == null
                && AnzahlKinder == 0)
            {
                try
                {
                    // The flag is set before the lookup chain runs, so it stays set even when the
                    // chain throws. That happens with an empty personenInfos, a missing
                    // "KundeVersichern" field or a failed cast, and the empty catch then ignores
                    // it.
                    pruefenKnopf = true;
                    (personenInfos.FirstOrDefault().KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "KundeVersichern") as BT_ErfassungsfeldInfo<bool?>)
                        .AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Information, BT_ST_Meldung.PARTNER_NICHT_GEFUNDEN, Resources.FehlerVPEingeben));
                }
                catch (Exception)
                {
                }
            }
            if (Voreinstellungsdaten.EinstiegAngebotPlus == true)
            {
                TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.SELEKTIV;
            }

            // Personendaten als "Kind" der Öffnerebene hinzu
            if (KrankenProdukt(getPartner()) != null || AnzahlKinder > 0)
            {
                // Nested under the person group, the customer group is relabelled "Kunde" to sit
                // beside partner and children.
                pOberpunktPersonen.KindInfos.AddRange(personenInfos);
                pGruppeKunde.AnzeigeText = "Kunde";
                startModul.Add(pOberpunktPersonen);
            }
            else
                startModul.KindInfos.AddRange(personenInfos);

            efis.Add(startModul);

            // The button row is fetched for both paths: it goes into startModul when checking, or
            // into the contract group otherwise.
            BT_ErfassungsfeldInfo efiButtonZeileWeitereEingabenBerechnen = GetButtonZeileWeitereEingabenBerechnen();
            BT_AuswahlEintrag<string> aeVersicherungsArt = BT_VersicherungsartInfo.Create(HoleKrankenProdukt(KundeAlsPerson));

            // The option-for-full-insurance type overrides all earlier checks and always takes the
            // contract-group path.
            if (aeVersicherungsArt != null)
                if (aeVersicherungsArt == BT_VersicherungsartInfo.OptionVollversicherung)
                    pruefenKnopf = false;

            if (pruefenKnopf)
            {
                // The button row and the debug buttons are only added when an incomplete-fields
                // group is returned.
                BT_ErfassungsfeldInfo unvollerfis = GetUnvollstaendigEfis(krankenProdukt, startModul.AnzeigeText);
                if (unvollerfis != null)
                {
                    // With only the customer insured, the incomplete fields go under the customer
                    // group. Otherwise they sit under startModul, and the person group is flagged
                    // with an unrated error.
                    if (KrankenProdukt(getKunde()) != null &&
                        KrankenProdukt(getPartner()) == null &&
                        AnzahlKinder == 0)
                        pGruppeKunde.Add(unvollerfis);
                    else
                    {
                        startModul.Add(unvollerfis);
                        pOberpunktPersonen.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
                    }
                    if (efiButtonZeileWeitereEingabenBerechnen != null)
                        startModul.Add(efiButtonZeileWeitereEingabenBerechnen);
                    BT_ErfassungsfeldInfo debugButtons = GetDebugButtonsFuerProduktseite();
                    if (debugButtons != null)
                        efis.Add(debugButtons);
                }
            }
            else
            {
                // The contract group is only built when at least one person is insured. With
                // nobody insured and no check required, only startModul is returned.
                if (KrankenProdukt(getKunde()) != null ||
                    KrankenProdukt(getPartner()) != null ||
                    AnzahlKinder != 0)
                {
                    BT_ErfassungsfeldInfo gesamtvertrag = GetGruppeGesamtvertrag(_VollZusatzModulName);
                    if (gesamtvertrag != null)
                    {
                        if (!TAA.IstAngebotPlus())
                        {
                            // Outside offer-plus the group is keyed "GruppeTarif" and shown bold,
                            // with its caption blanked for the option-for-full-insurance type. In
                            // offer-plus it is keyed "GruppeTarifA" and not bold.
                            gesamtvertrag.Schluessel = "GruppeTarif";
                            gesamtvertrag.AddKennzeichen(BT_Kennzeichen.AnzeigeFett);
                            if (aeVersicherungsArt != null)
                                if (aeVersicherungsArt == BT_VersicherungsartInfo.OptionVollversicherung)
                                    gesamtvertrag.AnzeigeText = "";

                        }
                        else
                        {
                            gesamtvertrag.Schluessel = "GruppeTarifA";
                            gesamtvertrag.RemoveKennzeichen(BT_Kennzeichen.AnzeigeFett);
                        }
                        gesamtvertrag.UpdateNoetig = true;
                        gesamtvertrag.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        startModul.Add(gesamtvertrag);
                    }
                    if (efiButtonZeileWeitereEingabenBerechnen != null)
                    {
                        // The loop only ever looks at the first child, because break runs
                        // unconditionally. Its button and no-line-break flags are removed only if
                        // its key is "ButtonWeitereEingaben".
                        foreach (BT_ErfassungsfeldInfo kindInfo in efiButtonZeileWeitereEingabenBerechnen.KindInfos)
                        {
                            if (kindInfo.Schluessel == "ButtonWeitereEingaben")
                                kindInfo.RemoveKennzeichen(BT_Kennzeichen.Button | BT_Kennzeichen.KeinZeilenUmbruch);
                            break;
                        }
                        // Reached only when efiButtonZeileWeitereEingabenBerechnen is set;
                        // gesamtvertrag may still be null here if GetGruppeGesamtvertrag returned
                        // null, and then the row is not added.
                        if (gesamtvertrag != null)
                            gesamtvertrag.Add(efiButtonZeileWeitereEingabenBerechnen);
                    }
                    // The debug buttons become a separate top-level entry next to startModul, not
                    // a child of it.
                    BT_ErfassungsfeldInfo debugButtons = GetDebugButtonsFuerProduktseite();
                    if (debugButtons != null)
                        efis.Add(debugButtons);
                }
            }
            // efis holds startModul with everything nested in it, plus the debug group when one
            // was returned.
            return efis;
        }
    }
}
