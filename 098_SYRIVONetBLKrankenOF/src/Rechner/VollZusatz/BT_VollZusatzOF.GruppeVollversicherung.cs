/*
 * Builds the preset input tree for the full and supplementary health calculator and resets the
 * preset products to their default tariffs. GetGruppeVoreinstellungen is the entry point: it nests
 * a protection group holding an adult part and a youth/children part, each built by
 * GetVoreinstellungenErfassungsfelder. Those parts pull in GetGruppeVollversicherung for the
 * employee and self-employed products, or GetGruppeVollversicherungKinder for minors. Which fields
 * appear depends on the tariffs each preset product already holds when the tree is built.
 * SetzeStandardVorbelegung writes default tariffs and flags into the same preset products and care
 * data that these fields later read and write.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
    public partial class BT_VollZusatzOF : BT_KrankenOF
    {
        /// <summary>
        /// Returns a one-element list whose only entry is the "Voreinstellungen" node. The kompakt
        /// flag is only passed through to the per-group builders, where it trades the
        /// full-insurance fields for care-insurance fields.
        /// </summary>
        protected List<BT_ErfassungsfeldInfo> GetGruppeVoreinstellungen(bool _fuerKompaktRechner = false)
        {
            var ergListeFelder = new List<BT_ErfassungsfeldInfo>();

            var gruppeVersicherungsschutz = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVersicherungsschutz", "Versicherungsschutz");
            var gruppeVoreinstellungen = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungen", "Voreinstellungen");

            // The protection group is attached before it is filled; its two children are added
            // afterwards through the same reference.
            gruppeVoreinstellungen.Add(gruppeVersicherungsschutz);
            // Adults use the general adult preset product and adult care data, while the youth
            // group below uses the youth product and youth care data.
            gruppeVersicherungsschutz.Add(GetVoreinstellungenErfassungsfelder("GruppeErwachsene", VoreinstellungProduktErwachsene, PflegedatenErwachsene, _fuerKompaktRechner));
            gruppeVersicherungsschutz.Add(GetVoreinstellungenErfassungsfelder("GruppeJugendlicheKinder", VoreinstellungProduktJugendliche, PflegedatenJugendliche, _fuerKompaktRechner));

            ergListeFelder.Add(gruppeVoreinstellungen);
            // The output-settings group is built from this calculator instance and placed after
            // the protection group inside the same parent.
            var loGruppeAngebotsAusgabeSettings = new Tabs.Einstellungen.KvGruppeAngebotsAusgabeSettings(this);
            gruppeVoreinstellungen.Add(loGruppeAngebotsAusgabeSettings.GetGruppeEfis());

            BT_ErfassungsfeldInfo loErfassungsfeldInfoZuruecksetzen = GetButtonZeileZuruecksetzen();

            // The reset button row may be null, in which case the group simply ends without it.
            if (loErfassungsfeldInfoZuruecksetzen != null)
            {
                gruppeVoreinstellungen.Add(loErfassungsfeldInfoZuruecksetzen);
            }

            return ergListeFelder;
        }

        /// <summary>
        /// Setzt alle Voreinstellungen wieder auf die Standardwerte
        /// </summary>
        public void SetzeStandardVorbelegung()
        {
            // The general adult product is filled with both the employee and the self-employed
            // daily-allowance tariff sets. The next two lines give each of the specialised adult
            // products only its own set.
            BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Tagegeld_Arbeiter_1_tgb), VoreinstellungProduktErwachsene, BT_TagegeldArbeiterInfo.Alle());
            BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Tagegeld_Selbst), VoreinstellungProduktErwachsene, BT_TagegeldSelbststInfo.Alle());

            BT_InfoTarifBasis<BT_TagegeldArbeiterInfo>.FuelleBipro(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Tagegeld_Arbeiter_1_tgb), VoreinstellungProduktErwachseneArbeitnehmer, BT_TagegeldArbeiterInfo.Alle());
            BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Tagegeld_Selbst), VoreinstellungProduktErwachseneSelbststaendige, BT_TagegeldSelbststInfo.Alle());

            // Both specialised adult products receive the statutory-care tariff set.
            BT_InfoTarifBasis<BT_PflegePflichtVInfo>.FuelleBipro(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PVN), VoreinstellungProduktErwachseneArbeitnehmer, BT_PflegePflichtVInfo.Alle());
            BT_InfoTarifBasis<BT_PflegePflichtVInfo>.FuelleBipro(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PVN), VoreinstellungProduktErwachseneSelbststaendige, BT_PflegePflichtVInfo.Alle());
            // Fixed daily rates are switched on for both adult and youth care data.
            PflegedatenErwachsene.TagessaetzeFestJN = true;
            PflegedatenJugendliche.TagessaetzeFestJN = true;


            // Only the employee product gets this call for PVN, and it passes the enum value
            // directly. The next two calls pass the tariff ID from KV_TarifID.
            VoreinstellungProduktErwachseneArbeitnehmer.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PVN, true);

            // The hospital daily allowance is called with false for both the youth and the
            // children preset products.
            VoreinstellungProduktJugendliche.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Krankenhaustagegeld), false);
            VoreinstellungProduktKinder.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Krankenhaustagegeld), false);
        }

        /// <summary>
        /// Returns null for any key other than the two handled cases, so callers get no node for an
        /// unknown key.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetVoreinstellungenErfassungsfelder(string _schluessel, BT_KrankenProdukt _produkt, BT_PflegerechnerDaten _pflegedaten, bool _fuerKompaktRechner = false)
        {
            BT_ErfassungsfeldInfo gruppeElternSatzArt = null;
            switch (_schluessel)
            {
                case "GruppeErwachsene":
                    gruppeElternSatzArt = BT_KrankenEfiFactory.GruppeErwachseneEfi;
                    // In the kompakt calculator the adult group leaves out both full-insurance
                    // subgroups.
                    if (!_fuerKompaktRechner)
                    {
                        gruppeElternSatzArt.Add(GetGruppeVollversicherung(VoreinstellungProduktErwachseneArbeitnehmer));
                        gruppeElternSatzArt.Add(GetGruppeVollversicherung(VoreinstellungProduktErwachseneSelbststaendige));
                    }
                    break;
                case "GruppeJugendlicheKinder":
                    gruppeElternSatzArt = BT_KrankenEfiFactory.GruppeJugendlicheKinderEfi;
                    if (!_fuerKompaktRechner)
                    {
                        // Minors get only a hint node here, not tariff fields.
                        gruppeElternSatzArt.Add(GetGruppeVollversicherungKinder());
                    }
                    break;

                default:
                    break;
            }

            // Stops before any fields are added, so no group is returned for an unknown key.
            if (gruppeElternSatzArt == null) { return gruppeElternSatzArt; }

            // The children preset product is passed as the second product for both the adult and
            // the youth group.
            gruppeElternSatzArt.Add(GetGruppeZusatzversicherungen(_produkt, VoreinstellungProduktKinder, _fuerKompaktRechner));

            // The care-insurance group is added only in kompakt mode, taking the place of the
            // full-insurance subgroups left out above.
            if (_fuerKompaktRechner)
            {
                gruppeElternSatzArt.Add(GetGruppePflegeversicherungen(_produkt, _pflegedaten, true));
            }

            return gruppeElternSatzArt;
        }

        /// <summary>
        /// Chooses the group header by the product's Bezeichnung and then appends fields in a fixed
        /// order: full tariff, inpatient supplement, dental supplement, the daily-allowance fields
        /// for that product type, hospital daily allowance, care insurance and premium relief.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeVollversicherung(BT_KrankenProdukt _produkt)
        {
            BT_ErfassungsfeldInfo gruppe = null;
            if (_produkt.Bezeichnung == "ErwachseneArbeitnehmer")
            {
                gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVollversicherungAN", "Vollversicherung Arbeitnehmer");
            }

            if (_produkt.Bezeichnung == "ErwachseneSelbstständige")
            {
                gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVollversicherungST", "Vollversicherung Selbstständige");
            }

            var efiVollversicherungsTarif = BT_KrankenEfiFactory.VollversicherungstarifEfi;
            // The default is the VMTAN tariff only for "ErwachseneArbeitnehmer"; any other
            // Bezeichnung gets the VMTSL tariff.
            efiVollversicherungsTarif.StandardWert = BT_KrankenBasis.KV_TarifID(_produkt.Bezeichnung == "ErwachseneArbeitnehmer" ? (BT_Tarif.KV_TARIFE.Complete_Care_Plus_VMTAN_MBL) : (BT_Tarif.KV_TARIFE.Complete_Care_Plus_VMTSL_MBL));
            efiVollversicherungsTarif.AuswahlListe = BT_InfoTarifBasis<BT_VollInfo>.AuswahlListe(_produkt, BT_VollInfo.Alle()).ToList();
            efiVollversicherungsTarif.AddTo(gruppe, _produkt, GetWertVoreinstellungProduktObj, efiVollversicherungsTarif.StandardWert, SetWertProduktObj);

            var efiStationaere = BT_KrankenEfiFactory.StationaereErgaenzungsEfi;
            efiStationaere.StandardWert = BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Stationaer_Privatpatient);
            efiStationaere.AuswahlListe = BT_InfoTarifBasis<BT_StationaerInfo>.AuswahlListe(_produkt, BT_StationaerInfo.AlleVoll()).ToList();
            efiStationaere.AddTo(gruppe, _produkt, GetWertVoreinstellungProduktObj, efiStationaere.StandardWert, SetWertProduktObj);

            var efiZahner = BT_KrankenEfiFactory.ZahnersatzErgaenzungEfi;
            // When the product does not hold Zahnprophylaxe, the full dental list is offered with
            // LTV_Zahnreihen_2_3 as the default.
            if (!_produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Zahnprophylaxe)))
            {
                efiZahner.AuswahlListe = BT_InfoTarifBasis<BT_ZahnInfo>.AuswahlListe(_produkt, BT_ZahnInfo.AlleVoll()).ToList();
                efiZahner.StandardWert = BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.LTV_Zahnreihen_2_3);
            }
            else
            {
                // With Zahnprophylaxe present, a narrower list is offered and its first entry
                // becomes the default. If that list is empty, StandardWert keeps the value the
                // factory gave it.
                efiZahner.AuswahlListe = BT_InfoTarifBasis<BT_ZahnInfo>.AuswahlListe(_produkt, BT_ZahnInfo.AlleVollFuerHat6()).ToList();
                var stdNeu = efiZahner.AuswahlListe.FirstOrDefault();
                if (stdNeu != null)
                {
                    efiZahner.StandardWert = stdNeu.Schluessel;
                }

                var meldungen = new List<IBT_Meldung>();
                BT_MeldungsFactory _meldungsFabrik = SYRIVO.Net.Global.BT_Singleton<BT_MeldungsFactory>.Instance;

                // The hint text is formatted with the Zahnprophylaxe enum value and attached to
                // the dental field. It is the only entry in the list, so FirstOrDefault returns
                // it.
                meldungen.Add(_meldungsFabrik.GetBT_Meldung(BT_ST_Meldungsart.MWst, BT_ST_Meldung.MitRichtlinienkonformZeigen, string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisZahnergaenzungstarifeNichtMitXKombinierbar, BT_Tarif.KV_TARIFE.Zahnprophylaxe)));
                efiZahner.AddMeldung(meldungen.FirstOrDefault());
            }

            efiZahner.AddTo(gruppe, _produkt, GetWertVoreinstellungProduktObj, efiZahner.StandardWert, SetWertProduktObj);

            if (_produkt.Bezeichnung == "ErwachseneArbeitnehmer")
            {
                // Employees get their daily-allowance fields from AddTAErfassungsfelder;
                // self-employed products take the branch below.
                AddTAErfassungsfelder(gruppe, _produkt, null, null, true);
            }

            if (_produkt.Bezeichnung == "ErwachseneSelbstständige")
            {
                var efiTagegeldSelbststaendige = BT_KrankenEfiFactory.KrankenTagegeldSelbststaendigeEfi(null, null, true);
                // The key is overwritten so this preset checkbox is told apart from the same field
                // elsewhere. It reads through GetWertProduktObj rather than the preset getter used
                // by the tariff fields above.
                efiTagegeldSelbststaendige.Schluessel = "VoreinstellungenKrankenTagegeldSelbststaendigeJN";
                efiTagegeldSelbststaendige.UpdateNoetig = true;
                efiTagegeldSelbststaendige.AddTo(gruppe, _produkt, GetWertProduktObj, efiTagegeldSelbststaendige.StandardWert, SetWertProduktObj);

                // The detailed daily-allowance fields appear only if the product already holds at
                // least one of these six self-employed tariffs.
                if (_produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Tagegeld_Selbst_S_L_XXL)) ||
                      _produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Tagegeld_Selbst)) ||
                       _produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Tagegeld_Selbst_1_tgb_S)) ||
                    _produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Tagegeld_Selbst_1_tgb_M)) ||
                     _produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Tagegeld_Selbst_1_tgb_L)) ||
                     _produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Rehatagegeld_Selbst)))
                {
                    IBT_Meldung msgListeOut = null;

                    //TagegeldTS1
                    var efiTagegeld = BT_KrankenEfiFactory.KrankenTageWochenTS1Efi;
                    // Both the first and the second daily-allowance lists are built by the same
                    // call with the same arguments.
                    efiTagegeld.AuswahlListe = BT_TagegeldSelbststInfo.Liste(_produkt, this.PartnerListe, this.VoreinstellungFreiberuflerTarife, null, ref msgListeOut).ToList();
                    efiTagegeld.StandardWert = BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Tagegeld_Selbst);
                    efiTagegeld.AddTo(gruppe, _produkt, GetWertProduktObj, efiTagegeld.StandardWert, SetWertProduktObj);

                    // The daily-rate field for the first tariff is added unless GetKleinerenWert
                    // returns "Kein". Unlike the check for the second tariff, a null result is not
                    // mapped to "Kein", so it also adds the field.
                    if (BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(_produkt) != "Kein")
                    {

                        var efiTGbTS1 = BT_KrankenEfiFactory.TagessatzTagegeldTS1Efi;
                        // Rate fields default to 50 with a maximum of 80. This AddTo overload
                        // takes no separate default argument.
                        efiTGbTS1.StandardWert = 50;
                        efiTGbTS1.Max = 80;
                        efiTGbTS1.AddTo(gruppe, _produkt, GetWertProduktObj, SetWertProduktObj);

                    }
                    //TagegeldTS2
                    var efiTagegeld2 = BT_KrankenEfiFactory.KrankenTageWochenTS2Efi;
                    efiTagegeld2.AuswahlListe = BT_TagegeldSelbststInfo.Liste(_produkt, this.PartnerListe, this.VoreinstellungFreiberuflerTarife, null, ref msgListeOut).ToList();

                    // Putting "Kein" at index 0 lets the user choose no second daily-allowance
                    // tariff; the first list has no such entry.
                    efiTagegeld2.AuswahlListe.Insert(0, new BT_AuswahlEintrag<string>("Kein", "<Kein>"));

                    efiTagegeld2.StandardWert = BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Tagegeld_Selbst_1_tgb_L);
                    efiTagegeld2.AddTo(gruppe, _produkt, GetWertProduktObj, efiTagegeld2.StandardWert, SetWertProduktObj);

                    // A null from GetGroesserenWert is treated as "Kein", so the second rate field
                    // is added only when a second tariff value is actually present.
                    if ((BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(_produkt) ?? "Kein") != "Kein")
                    {
                        var efiTGbTS2 = BT_KrankenEfiFactory.TagessatzTagegeldTS2Efi;
                        efiTGbTS2.Max = 80;
                        efiTGbTS2.StandardWert = 50;
                        efiTGbTS2.AddTo(gruppe, _produkt, GetWertProduktObj, SetWertProduktObj);
                    }
                    var efiTTV = BT_KrankenEfiFactory.VoreinstellungenFreiberuflerTarifeVerwendenEfi;
                    // Self-employed products default to using the freelancer tariffs.
                    efiTTV.StandardWert = true;
                    efiTTV.AddTo(gruppe, _produkt, GetWertProduktObj, efiTTV.StandardWert, SetWertProduktObj);
                }
            }

            var efiKhtg = BT_KrankenEfiFactory.KrankenhausTagegeldEfi;
            efiKhtg.Schluessel = "VoreinstellungenKrankenhaustagegeldJN";
            // The hospital daily allowance checkbox is off by default and gets a preset-specific
            // key, as the self-employed checkbox does above.
            efiKhtg.StandardWert = false;
            efiKhtg.AddTo(gruppe, _produkt, GetWertProduktObj, efiKhtg.StandardWert, SetWertProduktObj);

            // The daily-rate field appears only once the product holds the hospital daily
            // allowance. It is capped at MaxTagessatzKHT, and its default comes from
            // GetEvradorStandard with 50 passed in.
            if (_produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.Krankenhaustagegeld)))
            {
                var tarif = BT_KrankenEfiFactory.KrankenhausTagessatzEfi(null);
                tarif.Max = BT_KrankenBegrenzungen.MaxTagessatzKHT;
                tarif.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.Krankenhaustagegeld, 50);
                tarif.AddTo(gruppe, _produkt, GetWertProduktObj, tarif.StandardWert, SetWertProduktObj);
            }

            var efiPflegeversicherung = BT_KrankenEfiFactory.PflegepflichtVEfiJN;
            // This care-insurance checkbox is flagged GruppeOhneExpander and reads through the
            // preset getter.
            efiPflegeversicherung.Kennzeichen = BT_Kennzeichen.GruppeOhneExpander;
            efiPflegeversicherung.AddTo(gruppe, _produkt, GetWertVoreinstellungProduktObj, efiPflegeversicherung.StandardWert, SetWertProduktObj);

            var efiBeitragsentlastung = BT_KrankenEfiFactory.BeitragsentlastungsJNEfi;
            // Premium relief defaults to true.
            efiBeitragsentlastung.StandardWert = true;
            efiBeitragsentlastung.AddTo(gruppe, _produkt, GetWertVoreinstellungProduktObj, SetWertProduktObj);

            return gruppe;
        }

        /// <summary>
        /// Builds only a header and one hint line stating that children cannot be insured better
        /// than a parent. It adds no input fields and ignores any product.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeVollversicherungKinder()
        {
            string meldungText = "Gemäß unseren Annahmerichtlinien können Kinder nicht besser versichert werden als ein Elternteil.";
            var gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVollversicherung", "Vollversicherung");
            var meldung = BT_ErfassungsfeldFabrik.InfoOberpunkt("Hinweise", meldungText);
            gruppe.Add(meldung);
            return gruppe;
        }

    }
}
