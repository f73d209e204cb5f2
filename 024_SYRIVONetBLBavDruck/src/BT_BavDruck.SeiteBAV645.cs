/*
 * Fills the BAV645 form for the current bAV product by appending print variants to
 * m_variantenListe, which the rest of the partial class shares. Each variant is a BT_DruckInfo
 * carrying a list of BT_DruckVarWert name/value entries. Nothing is added when
 * BavElementarProdukt() is null. Holders of the Bav_UKasse_AnmeldungEineSeite right get BA645-W,
 * BA645-2W and the group variant BA645-3W, with a product-block call between the second and third.
 * Everyone else gets BA645-1 to BA645-4, each followed by a logo call. Employer, application
 * place/date and intermediary data are read before or inside each block and reused across pages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.BavDruck {
    public partial class BT_BavDruck {
        /// <summary>
        /// The early return is the only null check on BavElementarProdukt(). The later calls read
        /// Beginn_DateTime and the surplus text from its result directly, so they rely on it
        /// staying non-null for the whole method.
        /// </summary>
        private void SeiteBAV645() {
            if (this.BavElementarProdukt() == null) { return; }

            // Unter-Antrag/Funktion
            BT_Antrag antrag = this.TAA as BT_Antrag;


            // ArbeitgeberPartner
            BT_Partner agPartner = base.TAA.GetArbeitgeber(base.Kunde.PartnerID)
                .FirstOrDefault();


            // Ort/Datum
            string oDatum = "";
            // Place and date are joined with a comma only when both exist. Place "Musterstadt"
            // with date 2024-07-01 gives "Musterstadt, 01.07.2024"; the place alone gives
            // "Musterstadt"; the date alone gives "01.07.2024". With neither, the result is empty,
            // or null if Antragsort is null; later IsNullOrWhiteSpace tests treat both alike.
            if (antrag != null) {
                oDatum = antrag.Antragsort;
                if (!string.IsNullOrWhiteSpace(oDatum)) {
                    // The separator is appended only inside the non-blank-place branch, so a date
                    // without a place never starts with ", ".
                    if (antrag.Antragsdatum_DateTime.HasValue) {
                        oDatum += ", ";
                    }
                }
                if (antrag.Antragsdatum_DateTime.HasValue) { oDatum += antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy"); }
            }


            // Logos are appended before any page variant, so they precede page 1 in both layouts.
            // The list field is passed by ref, so the call may replace the instance, and every
            // later Add goes through m_variantenListe and sees that instance.
            SYRIVO.Net.BL.BasisDruck.AllgemeinDruckFormulare.AnhaengenLogos(
                BavProdukt(), ref m_variantenListe, base.Daten.Vermittler, false, false, false, false);


            // ----------------------------------------------------------------
            // 1. Seite
            // ----------------------------------------------------------------
            if (IstRechtVorhanden(BT_Rechtezugriff.Bav_UKasse_AnmeldungEineSeite)) {
                // Report variant 5 of the BT_PW_BAV001.elmevex template. The BT_DruckInfo is
                // created first and receives its collected variable list only at the end of this
                // block.
                BT_DruckInfo invar = null;
                invar = new BT_DruckInfo("BA645-W") {
                    VariantenNrInReport = 5,
                    ElmevexName = "BT_PW_BAV001.elmevex"
                };
                invar.Abstand = BT_BausteinAbstand.EinenAbsatz;
                // Most fields below follow one pattern: either the real value, or an empty or null
                // value with FormularfeldBleiben set and a FeldBreite. The template therefore gets
                // an entry under the field name even when the data is missing.
                List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();


                // FirmenName
                if (agPartner != null) {
                    // A blank long name is treated like a missing employer: firName is kept as a
                    // form field 1260 wide. GetNameLang() is called again for the value in the
                    // else branch.
                    if (string.IsNullOrWhiteSpace(agPartner.GetNameLang())) {
                        variablenListe.Add(new BT_DruckVarWert("firName", "") { FeldBreite = 1260, FormularfeldBleiben = true });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("firName", agPartner.GetNameLang()));//BT0119221
                    }

                    // The membership number comes from the first BT_BavAntragsdaten among the
                    // employer's additional partner data. A missing entry and a blank number both
                    // yield the empty 410-wide raldatorNr field.
                    BT_BavAntragsdaten bavAntragsdaten = agPartner.ZusaetzlichePartnerdaten.OfType<BT_BavAntragsdaten>().FirstOrDefault();
                    // BT0119222
                    if (bavAntragsdaten != null && !string.IsNullOrWhiteSpace(bavAntragsdaten.RaldatorMitgliedsnummer)) {
                        variablenListe.Add(new BT_DruckVarWert("raldatorNr", bavAntragsdaten.RaldatorMitgliedsnummer));
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("raldatorNr", "") {
                            FeldBreite = 410,
                            FormularfeldBleiben = true
                        });
                    }
                } else {
                    // Without an employer, both firName and raldatorNr are still emitted, with the
                    // same widths as the blank cases above, so both names exist in every path
                    // through this block.
                    variablenListe.Add(new BT_DruckVarWert("firName", "") {
                        FeldBreite = 1260,
                        FormularfeldBleiben = true
                    });
                    variablenListe.Add(new BT_DruckVarWert("raldatorNr", "") {
                        FormularfeldBleiben = true,
                        FeldBreite = 410
                    });
                } // IF Arbeitgeber


                // BT0119225 - Beginn
                if (this.BavElementarProdukt().Beginn_DateTime.HasValue) {
                    // The insurance start is printed as dd.MM.yyyy, for example 01.07.2024. A
                    // missing start gives an empty a_versbeg field 400 wide.
                    variablenListe.Add(new BT_DruckVarWert("a_versbeg",
                        this.BavElementarProdukt().Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
                } else {
                    variablenListe.Add(new BT_DruckVarWert("a_versbeg", "") {
                        FeldBreite = 400,
                        FormularfeldBleiben = true
                    });
                } // IF Beginn


                // Überschussverwendung
                variablenListe.Add(new BT_DruckVarWert("a_ueber", m_lebenDruck.UeberschussVerwendungVorLeistungAsString(
                    this.BavProdukt(), this.BavElementarProdukt())));


                // BT0119226 - Beginn
                if (this.BavProdukt().IstRententarif()) {
                    // For a pension tariff, the benefit start from BT_LebenBasis.BeginnLeistung is
                    // formatted without a HasValue check. Every other tariff gets an empty, kept
                    // RenBeg field 400 wide.
                    variablenListe.Add(new BT_DruckVarWert("RenBeg", BT_LebenBasis.BeginnLeistung(BavProdukt()).ToString("dd.MM.yyyy")));
                } else {
                    variablenListe.Add(new BT_DruckVarWert("RenBeg", "") {
                        FormularfeldBleiben = true,
                        FeldBreite = 400
                    });
                } // BeginnLeistung


                // BT0119227 - Beginn
                if (this.BavProdukt().Beitrag.FirstOrDefault() != null) {
                    // The commitment start is looked up only when the product has at least one
                    // contribution. The format "MMMM yyyy" prints the full month name in the
                    // current culture followed by the year; 2024-07-01 gives the July month name
                    // and 2024.
                    if (base.GetZusageBeginn().HasValue) {
                        variablenListe.Add(new BT_DruckVarWert("zuBegin",
                        base.GetZusageBeginn().Value.ToString("MMMM yyyy")));
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("zuBegin", "") { FeldBreite = 400, FormularfeldBleiben = true });
                    } // BeginnZusage
                } else {
                    // No contribution and no commitment start both lead to the same empty 400-wide
                    // zuBegin field.
                    variablenListe.Add(new BT_DruckVarWert("zuBegin", "") { FeldBreite = 400, FormularfeldBleiben = true });
                } // IF Beitrag.FirstOrDefaults()


                if (this.BavProdukt().IstArbeitgeberfinanzierteBav()) {
                    // box1 and box2 encode the financing type as checkbox values 1/0:
                    // employer-financed ticks box1, salary conversion ticks box2.
                    // Employer-financed is tested first and wins if both would be true. Neither
                    // leaves both unticked and flagged to stay as form fields.
                    variablenListe.Add(new BT_DruckVarWert("box2", 0) { Checkbox = true });//BT0119287
                    variablenListe.Add(new BT_DruckVarWert("box1", 1) { Checkbox = true });//BT0119285
                } else if (this.BavProdukt().IstEntgeltumwandlungBav()) { //BT0119286
                    variablenListe.Add(new BT_DruckVarWert("box2", 1) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("box1", 0) { Checkbox = true });
                } else {
                    variablenListe.Add(new BT_DruckVarWert("box2", 0) { Checkbox = true, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("box1", 0) { Checkbox = true, FormularfeldBleiben = true });
                } // IF



                // BT0119231
                if (this._vp != null) {
                    // NamensString(true) is called once for the blank test and again for the
                    // value. A blank name leaves a_nname as a kept field 550 wide.
                    if (string.IsNullOrWhiteSpace(_vp.NamensString(true))) {
                        variablenListe.Add(new BT_DruckVarWert("a_nname", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("a_nname", _vp.NamensString(true))); //BT0119467
                    }// Name VP
                    // Street, place and birth date follow the same value-or-empty rule, with
                    // widths 780, 930 and 140.
                    if (string.IsNullOrWhiteSpace(_vp.StrasseMitHausnummer())) {
                        variablenListe.Add(new BT_DruckVarWert("Str", "") { FormularfeldBleiben = true, FeldBreite = 780 });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("Str", _vp.StrasseMitHausnummer()));
                    }// Strasse VP
                    if (string.IsNullOrWhiteSpace(_vp.LKZ_PLZMitOrt())) {
                        variablenListe.Add(new BT_DruckVarWert("Ort", "") { FormularfeldBleiben = true, FeldBreite = 930 });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("Ort", _vp.LKZ_PLZMitOrt()));
                    }// Ort VP
                    if (_vp.Geburtsdatum_DateTime.HasValue) {
                        variablenListe.Add(new BT_DruckVarWert("a_gebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("a_gebdat", "") { FormularfeldBleiben = true, FeldBreite = 140 });
                    }// Gebdat VP
                    // Gender maps to "m" or "w". Any other BT_ST_Geschlecht value leaves a_geschl
                    // as a kept field 50 wide.
                    if (_vp.Geschlecht == BT_ST_Geschlecht.Maennlich_1) {
                        variablenListe.Add(new BT_DruckVarWert("a_geschl", "m"));
                    } else if (_vp.Geschlecht == BT_ST_Geschlecht.Weiblich_2) {
                        variablenListe.Add(new BT_DruckVarWert("a_geschl", "w"));
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("a_geschl", "") { FormularfeldBleiben = true, FeldBreite = 50 });
                    } // Geschlecht VP


                    // A missing Berufstaetigkeit and a missing Betriebseintritt date both give the
                    // empty 150-wide a_bein field.
                    if (_vp.Berufstaetigkeit != null) {
                        if (_vp.Berufstaetigkeit.Betriebseintritt_DateTime.HasValue) {
                            variablenListe.Add(new BT_DruckVarWert("a_bein", _vp.Berufstaetigkeit.Betriebseintritt_DateTime.Value.ToString("dd.MM.yyyy")));
                        } else {
                            variablenListe.Add(new BT_DruckVarWert("a_bein", "") { FormularfeldBleiben = true, FeldBreite = 150 });
                        }
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("a_bein", "") { FormularfeldBleiben = true, FeldBreite = 150 });
                    }// Betriebseintritt

                    //BT0426776 - Beginn
                    if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.StellungImBetrieb.HasValue) {
                        // The six status checkboxes form one group. Each StellungImBetrieb value
                        // handled below sets all six, with exactly one ticked. When
                        // StellungImBetrieb has no value, none of the six are added, and neither
                        // are checkOrgan nor checkUnverfall, because they all sit inside this
                        // guard. An unhandled value skips only the six status checkboxes.
                        if (_vp.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.SelbststaendigArbeitnehmerAehnlich) {
                            // PsvPflichtig is compared with true, so any other value ticks
                            // checkFamNicht instead of checkFamPSV.
                            if (_vp.Berufstaetigkeit.PsvPflichtig == true) {
                                variablenListe.Add(new BT_DruckVarWert("checkFamPSV", 1) { Checkbox = true });
                                variablenListe.Add(new BT_DruckVarWert("checkFamNicht", 0) { Checkbox = true });
                            } else {
                                variablenListe.Add(new BT_DruckVarWert("checkFamPSV", 0) { Checkbox = true });
                                variablenListe.Add(new BT_DruckVarWert("checkFamNicht", 1) { Checkbox = true });
                            } // IF PsvPflichtig

                            variablenListe.Add(new BT_DruckVarWert("checkNicht", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkBeh", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkNBehPSV", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkNBehNicht", 0) { Checkbox = true });

                        } else if (_vp.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.aktivBeteiligt) {
                            // aktivBeteiligt ticks only checkNicht.
                            variablenListe.Add(new BT_DruckVarWert("checkFamPSV", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkFamNicht", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkNicht", 1) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkBeh", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkNBehPSV", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkNBehNicht", 0) { Checkbox = true });

                        } else if (_vp.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Arbeitnehmer) {
                            // Arbeitnehmer ticks only checkBeh.
                            variablenListe.Add(new BT_DruckVarWert("checkFamPSV", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkFamNicht", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkNicht", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkBeh", 1) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkNBehPSV", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkNBehNicht", 0) { Checkbox = true });

                        } else if (_vp.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.nichtAktiv) {
                            variablenListe.Add(new BT_DruckVarWert("checkFamPSV", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkFamNicht", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkNicht", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkBeh", 0) { Checkbox = true });
                            // The same rule as for the self-employed-like case: only PsvPflichtig
                            // == true ticks checkNBehPSV, otherwise checkNBehNicht.
                            if (_vp.Berufstaetigkeit.PsvPflichtig == true) {
                                variablenListe.Add(new BT_DruckVarWert("checkNBehPSV", 1) { Checkbox = true });
                                variablenListe.Add(new BT_DruckVarWert("checkNBehNicht", 0) { Checkbox = true });
                            } else {
                                variablenListe.Add(new BT_DruckVarWert("checkNBehPSV", 0) { Checkbox = true });
                                variablenListe.Add(new BT_DruckVarWert("checkNBehNicht", 1) { Checkbox = true });
                            } // IF PsvPflichtig
                        } else if (_vp.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Nicht_Aktiv_kein_Arbeitnehmer_ehemals_Arbeitnehmer) {
                            variablenListe.Add(new BT_DruckVarWert("checkFamPSV", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkFamNicht", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkNicht", 0) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkBeh", 0) { Checkbox = true });
                            // This status ticks checkNBehPSV without looking at PsvPflichtig.
                            variablenListe.Add(new BT_DruckVarWert("checkNBehPSV", 1) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("checkNBehNicht", 0) { Checkbox = true });
                        } // IF Berufstaetigkeit

                        // checkOrgan is ticked for Arbeitnehmer, nichtAktiv and
                        // Nicht_Aktiv_kein_Arbeitnehmer_ehemals_Arbeitnehmer. It is unticked for
                        // the self-employed-like status, aktivBeteiligt and any other value.
                        if ((_vp.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Arbeitnehmer)
                            || (_vp.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.nichtAktiv)
                            || (_vp.Berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Nicht_Aktiv_kein_Arbeitnehmer_ehemals_Arbeitnehmer)) {
                            variablenListe.Add(new BT_DruckVarWert("checkOrgan", 1) { Checkbox = true });
                        } else {
                            variablenListe.Add(new BT_DruckVarWert("checkOrgan", 0) { Checkbox = true });
                        } // IF FirmenOrgane

                        // The vesting info is built from the first sales product of TAA. When
                        // Create returns null, checkUnverfall is not added at all. Otherwise only
                        // VertraglichUnverfallbar == true ticks it.
                        BT_VerfallbarkeitInfo bavInfo = BT_VerfallbarkeitInfo.Create(base.TAA.Verkaufsprodukt.FirstOrDefault());

                        if (bavInfo != null) {
                            if (bavInfo.VertraglichUnverfallbar == true) {
                                variablenListe.Add(new BT_DruckVarWert("checkUnverfall", 1) { Checkbox = true });
                            } else {
                                variablenListe.Add(new BT_DruckVarWert("checkUnverfall", 0) { Checkbox = true });
                            }
                        }
                    }
                } else {
                    // With no _vp, the six person fields are emitted empty, with the same widths
                    // as above. None of the status, checkOrgan or checkUnverfall checkboxes are
                    // added in this case.
                    variablenListe.Add(new BT_DruckVarWert("a_nname", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                    variablenListe.Add(new BT_DruckVarWert("a_gebdat", "") { FormularfeldBleiben = true, FeldBreite = 140 });
                    variablenListe.Add(new BT_DruckVarWert("Str", "") { FormularfeldBleiben = true, FeldBreite = 780 });
                    variablenListe.Add(new BT_DruckVarWert("Ort", "") { FormularfeldBleiben = true, FeldBreite = 930 });
                    variablenListe.Add(new BT_DruckVarWert("a_geschl", "") { FormularfeldBleiben = true, FeldBreite = 50 });
                    variablenListe.Add(new BT_DruckVarWert("a_bein", "") { FormularfeldBleiben = true, FeldBreite = 150 });
                }


                // Both texts start empty. When _elProdHv has no contributions, a_aufwand and a_mtl
                // are added as plain empty strings, not as kept form fields.
                string agGeschaeftsaufwand = "";
                string agGeschaeftsmonatlich = "";
                BT_Beitrag bTBeitrag;
                if (_elProdHv.Beitrag.Count > 0) {
                    // Picks the gross-total contribution (GesamtbeitragGemaessInkl_01) whose
                    // Zahlungsweise equals _hvProd's payment mode. SingleOrDefault returns null
                    // when nothing matches and throws when more than one contribution matches.
                    bTBeitrag = _elProdHv.Beitrag.SingleOrDefault(beitr => beitr.Zahlungsweise == _hvProd.GetZahlweise()
                       && beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

                    if (_elProdHv.GewuenschteZahlungsweise != null) {
                        // The payment-mode text is set only when GewuenschteZahlungsweise is
                        // present. The text itself comes from _elProdHv.GetZahlweise() via
                        // BT_EnumToString.
                        agGeschaeftsaufwand = BT_EnumToString.Zahlweise(_elProdHv.GetZahlweise());
                    }
                    if (bTBeitrag != null) {
                        // The amount uses N2 in the current culture, so 123.5 becomes "123,50"
                        // under a German culture. A contribution without Betrag leaves a_mtl
                        // empty.
                        if (bTBeitrag.Betrag != null)
                            agGeschaeftsmonatlich = bTBeitrag.Betrag.Value.ToString("N2");
                    }
                }
                variablenListe.Add(new BT_DruckVarWert("a_aufwand", agGeschaeftsaufwand));//BT0119232
                variablenListe.Add(new BT_DruckVarWert("a_mtl", agGeschaeftsmonatlich));//BT0119233


                // BT0119468, Tarifierung 

                string agWichtigeTarifierung = _hvProd.Bezeichnung;

                // a_tarif starts from the product designation and appends parts in a fixed order:
                // Rd increase, BUZ and pension end ages, guaranteed increase, RGZ, dynamic rate,
                // then BG and smoker status. _BUZ holds the contribution waiver when BJn or BpJn
                // is true.
                BT_ArbeitskraftAbsicherung _BUZ = null;
                BT_ArbeitskraftAbsicherung _R = null;
                if (_hvProd.BJn(_vp) || _hvProd.BpJn(_vp)) {
                    _BUZ = _hvProd.GetBeitragsbefreiung(_vp);
                }
                // The R/Ra/Rd checks form an else-if chain, so _R holds one component only: R wins
                // over Ra, and Ra over Rd.
                if (_hvProd.RJn(_vp)) {
                    _R = _hvProd.GetBuzRenteR(_vp);
                } else if (_hvProd.RaJn(_vp)) {
                    _R = _hvProd.GetBuzRenteRa(_vp);
                } else if (_hvProd.RdJn(_vp)) {
                    _R = _hvProd.GetBuzRenteRd(_vp);
                }
                // The Rd suffix is added whenever RdJn is true, whichever component _R holds. N1
                // prints one decimal in the current culture, so a 2.5 rate appends " Rd mit 2,5 %"
                // under a German culture; a missing rate prints as 0.
                if (_hvProd.RdJn(_vp)) {
                    agWichtigeTarifierung += " Rd mit ";
                    var xxx = _hvProd.GetBuzRenteRd(_vp);
                    agWichtigeTarifierung +=
                        (xxx.GetRentensteigerung() ?? 0.0M).ToString("N1");
                    agWichtigeTarifierung += " %";
                }

                // End ages: a BUZ end age of 67 and an Ra component ending at 65 append "
                // (Endalter BUZ 67; Ra 65)". When _R is null or both end ages are equal, only "
                // (Endalter BUZ 67)" is appended.
                if (_hvProd.BJn(_vp) || _hvProd.BpJn(_vp)) {
                    agWichtigeTarifierung += " (Endalter BUZ ";
                    agWichtigeTarifierung += _BUZ.Endalter;
                    if (_R != null && _R.Endalter != _BUZ.Endalter) {
                        agWichtigeTarifierung += "; ";
                        // The label repeats the same priority order used when _R was assigned, so
                        // it names the component whose end age follows.
                        if (_hvProd.RJn(_vp)) {
                            agWichtigeTarifierung += "R ";
                        } else if (_hvProd.RaJn(_vp)) {
                            agWichtigeTarifierung += "Ra ";
                        } else if (_hvProd.RdJn(_vp)) {
                            agWichtigeTarifierung += "Rd ";
                        }

                        agWichtigeTarifierung += _R.Endalter;
                    }
                    agWichtigeTarifierung += ")";
                }


                // A guaranteed pension increase appends "; mit ", the rate with one decimal and "
                // %". A null rate prints as 0.
                if (_elProdHv.HatGarantierteRentensteigerung()) {
                    agWichtigeTarifierung += "; mit ";
                    agWichtigeTarifierung += (_elProdHv.GetRentensteigerung() ?? 0.0M).ToString("N1");
                    agWichtigeTarifierung += " %";
                }

                if (_elProdHv.IstNCR() || _elProdHv.IstNR()) {
                    // Nur wenn aufgeführt: Ende steht im Tarif- 
                    if ((base.TarifEndung(_elProdHv, 2) ?? 0) != 55) {
                        agWichtigeTarifierung += "; RGZ";
                        agWichtigeTarifierung += (((_elProdHv as BT_Rente).GetRentengarantiezeitInJahren()) ?? 0);
                    }
                }

                // Unlike the N1-formatted rates above, the dynamic rate is printed with plain
                // ToString(), so its decimal places follow the stored value. No dynamic rate adds
                // nothing.
                decimal? hvDynWert = BT_DynamikProzentwertHV.GetDynamikProzent(_hvProd);
                if (hvDynWert.HasValue) {
                    agWichtigeTarifierung += "; Dynamik: ";
                    agWichtigeTarifierung += hvDynWert.ToString();
                    agWichtigeTarifierung += " %";
                } // IF hvDynWert

                // Raucherstatus
                if (_hvProd.IstRisikoTarif()) {
                    // BG and smoker status are appended only for risk tariffs when _vp exists and
                    // the tariff ending (argument 2) lies strictly between 30 and 40, so 31 to 39
                    // for whole numbers. A null ending makes both lifted comparisons false.
                    if (_vp != null && base.TarifEndung(_elProdHv, 2) > 30 && base.TarifEndung(_elProdHv, 2) < 40) {
                        // Selects the BT_ArbeitskraftAbsicherung components whose insured person
                        // has _vp's partner ID. The LINQ query is deferred, so each FirstOrDefault
                        // call below re-runs it, and only the first match is used.
                        IEnumerable<BT_ArbeitskraftAbsicherung> _rd = _hvProd.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                            .Where(_ep => _ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID == _vp.PartnerID);

                        // BG is added only when the first match has a Berufsgruppe. The printed
                        // text comes from GetBerufsgruppe().
                        if (_rd.FirstOrDefault() != null && _rd.FirstOrDefault().Berufsgruppe != null) {
                            agWichtigeTarifierung += "; BG ";
                            agWichtigeTarifierung += _rd.FirstOrDefault().GetBerufsgruppe();
                        }

                        // Smoker status comes from the first BT_Risiko in _vp's additional partner
                        // data. Nichtraucher == true prints "; Nichtraucher", any other value
                        // prints "; Raucher", and no BT_Risiko prints neither.
                        BT_Risiko _risiko = _vp.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();

                        if (_risiko != null) {
                            if (_risiko.Nichtraucher == true) {
                                agWichtigeTarifierung += "; Nichtraucher";
                            } else {
                                agWichtigeTarifierung += "; Raucher";
                            }
                        } // IF _risiko
                    } // IF Jahre
                } // Raucherstatus



                // Example: designation "X" with BUZ end age 67, no differing pension end age and a
                // 10-year RGZ gives "X (Endalter BUZ 67); RGZ10".
                variablenListe.Add(new BT_DruckVarWert("a_tarif", agWichtigeTarifierung));

                // A missing end age prints as "0" rather than as an empty kept field.
                variablenListe.Add(new BT_DruckVarWert("a_ealter", (_elProdHv.Endalter ?? 0).ToString()));

                //BT0426986, BT0426986 - Beginn Ort, Datum
                if (string.IsNullOrWhiteSpace(oDatum)) {
                    // Uses oDatum from the top of the method. A blank value gives a null ortDatum
                    // kept as a field 770 wide.
                    variablenListe.Add(new BT_DruckVarWert("ortDatum", null) { FeldBreite = 770, FormularfeldBleiben = true });
                } else {
                    variablenListe.Add(new BT_DruckVarWert("ortDatum", oDatum));
                }


                // BT0119403 Vermittler
                if ((base.Daten.Vermittler != null) && (base.Daten.Vermittler.FirstOrDefault() != null)
                    && (base.Daten.Vermittler.FirstOrDefault().Niederlassungsdaten != null)) {

                    // This block runs only when the first Daten.Vermittler entry exists and has
                    // Niederlassungsdaten. Its VermittlernummerVU fills Anummer; an empty number
                    // keeps a field 770 wide.
                    if (string.IsNullOrEmpty(base.Daten.Vermittler.FirstOrDefault().VermittlernummerVU)) {
                        variablenListe.Add(new BT_DruckVarWert("Anummer", "") { FeldBreite = 770, FormularfeldBleiben = true });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("Anummer", base.Daten.Vermittler.FirstOrDefault().VermittlernummerVU));
                    }// VermittlernummerVU


                    // The display name and e-mail come from the first partner of GetVermittler(),
                    // a separate call from the Daten.Vermittler entry that supplies the numbers.
                    // An empty list leaves _Aname null.
                    List<BT_Partner> _vm = base.Daten.GetVermittler();
                    BT_Partner _Aname = null;
                    StringBuilder partner = new StringBuilder();

                    if (_vm.Count > 0) {
                        _Aname = _vm[0];
                    }// _vm GetVermittler()

                    if (_Aname != null) {
                        // Builds "<Anrede> <Name>". Without a salutation, the name stands alone.
                        if (_Aname.Anrede != null) {
                            partner.Append(BT_EnumToString.Anrede(_Aname.Anrede));
                            partner.Append(" ");
                        }
                        // GetType() == typeof(BT_Person) matches the exact type only, so a
                        // subclass of BT_Person takes the else branch. Both branches call
                        // NamensString(true).
                        if (_Aname.GetType() == typeof(BT_Person)) {
                            BT_Person _person = (_Aname as BT_Person);
                            partner.Append(_person.NamensString(true));
                        } else {
                            partner.Append(_Aname.NamensString(true));
                        }
                    }// _vm GetVermittler()

                    // VermittlernummerVM is appended after ", " unless it is empty or equals the
                    // one excluded literal. With a name and VM number 4711 the text becomes
                    // "<Anrede> <Name>, 4711".
                    if (!string.IsNullOrEmpty(base.Daten.Vermittler.FirstOrDefault().VermittlernummerVM)
                        && base.Daten.Vermittler.FirstOrDefault().VermittlernummerVM != "5u9Entwickler4e7") {
                        partner.Append(", ");
                        partner.Append(base.Daten.Vermittler.FirstOrDefault().VermittlernummerVM);
                    }// VermittlernummerVM

                    // Aname becomes a kept field 770 wide only when neither a name nor a number
                    // was gathered. A VM number without a name still produces ", 4711" as content.
                    if (string.IsNullOrWhiteSpace(partner.ToString())) {
                        variablenListe.Add(new BT_DruckVarWert("Aname", "") { FeldBreite = 770, FormularfeldBleiben = true });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("Aname", partner.ToString()));
                    }// Name Vermittler/Verwalter


                    if (_Aname != null) {
                        // No partner and a blank address both keep eMail as a field 1670 wide.
                        if (string.IsNullOrWhiteSpace(_Aname.EMail())) {
                            variablenListe.Add(new BT_DruckVarWert("eMail", "") { FeldBreite = 1670, FormularfeldBleiben = true });
                        } else {
                            variablenListe.Add(new BT_DruckVarWert("eMail", _Aname.EMail()));
                        }
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("eMail", "") { FeldBreite = 1670, FormularfeldBleiben = true });
                    }// Eigenschaften EMail

                } else {
                    // Without intermediary data, this layout adds only Anummer and eMail; Aname is
                    // not emitted in this branch.
                    variablenListe.Add(new BT_DruckVarWert("Anummer", null) { FeldBreite = 770, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("eMail", null) { FeldBreite = 1670, FormularfeldBleiben = true });
                }// Vermittler-Daten


                // The list is attached only after all fields are collected. The variant is then
                // added, which fixes BA645-W ahead of BA645-2W.
                invar.VariablenListe = variablenListe;


                this.m_variantenListe.Add(invar);
                // The second part, report variant 6, starts on a new page and sets no ElmevexName.
                // The invar variable is reused for the new object.
                invar = new BT_DruckInfo("BA645-2W") {
                    VariantenNrInReport = 6,
                    BausteinAufNeuerSeite = true
                };
                invar.Abstand = BT_BausteinAbstand.EinenAbsatz;

                // A new list is needed because BA645-W still references the previous one; adding
                // to it would change that variant as well.
                variablenListe = new List<BT_DruckVarWert>();
                // The employer name is repeated as NameAG. A blank or missing employer gives a
                // kept field 1330 wide.
                if (agPartner != null) {
                    if (string.IsNullOrWhiteSpace(agPartner.GetNameLang())) {
                        variablenListe.Add(new BT_DruckVarWert("NameAG", "") { FeldBreite = 1330, FormularfeldBleiben = true });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("NameAG", agPartner.GetNameLang()));
                    }
                } else {
                    variablenListe.Add(new BT_DruckVarWert("NameAG", "") { FeldBreite = 1330, FormularfeldBleiben = true });
                } // IF Arbeitgeber
                  // BT0429766 - Name Vp
                if (this._vp != null) {
                    // Name and birth date of _vp again, with widths 680 and 280 on this page.
                    if (string.IsNullOrWhiteSpace(_vp.NamensString(true))) {
                        variablenListe.Add(new BT_DruckVarWert("NameVP", "") { FormularfeldBleiben = true, FeldBreite = 680 });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("NameVP", _vp.NamensString(true)));
                    }// Name VP
                    if (_vp.Geburtsdatum_DateTime.HasValue) {
                        variablenListe.Add(new BT_DruckVarWert("GebDat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("GebDat", "") { FormularfeldBleiben = true, FeldBreite = 280 });
                    }// Gebdat VP
                } else {
                    variablenListe.Add(new BT_DruckVarWert("NameVP", "") { FormularfeldBleiben = true, FeldBreite = 680 });
                    variablenListe.Add(new BT_DruckVarWert("GebDat", "") { FormularfeldBleiben = true, FeldBreite = 280 });
                }// Eigenschaften Name Vp, Geburtsdatum

                // AngDatum always receives a fixed underscore line instead of a date.
                variablenListe.Add(new BT_DruckVarWert("AngDatum", "__________"));//BT0119540 
                invar.VariablenListe = variablenListe;
                this.m_variantenListe.Add(invar);
                // Called after BA645-2W is in the list and before the group variant is created.
                // Keep it at this point to preserve that sequence.
                m_lebenDruck.LiefereBausteinBT000_100_D1(base.BavProdukt(), null, null, true);


                // BA645-3W is a BT_DruckInfoGruppen rather than a BT_DruckInfo: report variant 7
                // of the same template.
                BT_DruckInfoGruppen invarG = new BT_DruckInfoGruppen("BA645-3W") {
                    VariantenNrInReport = 7,
                    ElmevexName = "BT_PW_BAV001.elmevex"
                };
                invarG.Abstand = BT_BausteinAbstand.EinenAbsatz;

                //PW_BAV645 - 3 von 6 - Allgemeines
                variablenListe = new List<BT_DruckVarWert>();

                // OrtDatum (capital O, unlike ortDatum above) is always empty here, as a kept
                // field 800 wide, whatever oDatum holds.
                variablenListe.Add(new BT_DruckVarWert("OrtDatum", "") { FeldBreite = 800, FormularfeldBleiben = true });
                // These two entries carry no value, only a FeldQuickInfo label.
                variablenListe.Add(new BT_DruckVarWert("BA645_Arbeitgeber") { FeldQuickInfo = "Arbeitgeber" });
                variablenListe.Add(new BT_DruckVarWert("BA645_VersichertePerson") { FeldQuickInfo = "Arbeitnehmer" });//BT0438090
                invarG.VariablenListe = variablenListe;
                this.m_variantenListe.Add(invarG);
            } else {
                // Without the right, the four-page layout starts with report variant 1 and three
                // paragraphs of spacing.
                BT_DruckInfo invar = new BT_DruckInfo("BA645-1") {
                    VariantenNrInReport = 1,
                    ElmevexName = "BT_PW_BAV001.elmevex"
                };
                invar.Abstand = BT_BausteinAbstand.DreiAbsaetze;
                List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();


                // Firma
                if (agPartner != null) {
                    // Employer block: name, street and place are kept 1660 wide when blank; phone,
                    // fax and mail are kept 760 wide.
                    if (string.IsNullOrWhiteSpace(agPartner.GetNameLang())) {
                        variablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 1660, FormularfeldBleiben = true });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("Firmenname", agPartner.GetNameLang()));
                    }
                    if (string.IsNullOrWhiteSpace(agPartner.StrasseMitHausnummer())) {
                        variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", agPartner.StrasseMitHausnummer()));
                    }
                    if (string.IsNullOrWhiteSpace(agPartner.LKZ_PLZMitOrt())) {
                        variablenListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("Firmenort", agPartner.LKZ_PLZMitOrt()));
                    }
                    if (string.IsNullOrWhiteSpace(agPartner.Telefon_geschaeftlich())) {
                        variablenListe.Add(new BT_DruckVarWert("FirmaTel", "") { FormularfeldBleiben = true, FeldBreite = 760 });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("FirmaTel", agPartner.Telefon_geschaeftlich()));
                    }
                    if (string.IsNullOrWhiteSpace(agPartner.Fax_geschaeftlich())) {
                        variablenListe.Add(new BT_DruckVarWert("FirmaFax", "") { FormularfeldBleiben = true, FeldBreite = 760 });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("FirmaFax", agPartner.Fax_geschaeftlich()));
                    }
                    if (string.IsNullOrWhiteSpace(agPartner.EMail_geschaeftlich())) {
                        variablenListe.Add(new BT_DruckVarWert("FirmaMail", "") { FormularfeldBleiben = true, FeldBreite = 760 });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("FirmaMail", agPartner.EMail_geschaeftlich()));
                    }
                    // FirmaNr is always an empty kept field, even when an employer is known.
                    variablenListe.Add(new BT_DruckVarWert("FirmaNr", "") { FormularfeldBleiben = true, FeldBreite = 760 });
                } else {
                    // A missing employer gives all seven employer fields empty, with the same
                    // widths as the blank cases.
                    variablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 1660, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    variablenListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    variablenListe.Add(new BT_DruckVarWert("FirmaTel", "") { FormularfeldBleiben = true, FeldBreite = 760 });
                    variablenListe.Add(new BT_DruckVarWert("FirmaFax", "") { FormularfeldBleiben = true, FeldBreite = 760 });
                    variablenListe.Add(new BT_DruckVarWert("FirmaMail", "") { FormularfeldBleiben = true, FeldBreite = 760 });
                    variablenListe.Add(new BT_DruckVarWert("FirmaNr", "") { FormularfeldBleiben = true, FeldBreite = 760 });
                } // IF Arbeitgeber


                // Versicherungsbeginn
                if (this.BavElementarProdukt().Beginn_DateTime.HasValue) {
                    // The start date is the same value as on the one-page form, under VersBeg. A
                    // missing date gives a null value kept 780 wide.
                    variablenListe.Add(new BT_DruckVarWert("VersBeg",
                        this.BavElementarProdukt().Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
                } else {
                    variablenListe.Add(new BT_DruckVarWert("VersBeg", null) { FeldBreite = 780, FormularfeldBleiben = true });
                } // IF Beginn


                // Überschussverwendung
                variablenListe.Add(new BT_DruckVarWert("UebHV", m_lebenDruck.UeberschussVerwendungVorLeistungAsString(
                    this.BavProdukt(), this.BavElementarProdukt())));
                // The supplementary-insurance surplus text is requested only when the product has
                // supplementary insurances. Otherwise UebZVS is a plain empty string.
                if (this.BavProdukt().GetZusatzVersicherungen().Count > 0) {
                    variablenListe.Add(new BT_DruckVarWert("UebZVS", m_lebenDruck.UeberschussVerwendungVorLeistungZvsAsString(this.BavProdukt(), false)));
                } else {
                    variablenListe.Add(new BT_DruckVarWert("UebZVS", ""));
                }

                // BeginnMonat is never filled in this layout.
                variablenListe.Add(new BT_DruckVarWert("BeginnMonat", null) { FeldBreite = 780, FormularfeldBleiben = true });


                // The same financing rule as box1/box2: employer-financed ticks
                // ZuwendungAGfinanziert, salary conversion ticks ZuwendungEntgelt, and neither
                // leaves both unticked and kept.
                if (this.BavProdukt().IstArbeitgeberfinanzierteBav()) {
                    variablenListe.Add(new BT_DruckVarWert("ZuwendungEntgelt", 0) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("ZuwendungAGfinanziert", 1) { Checkbox = true });
                } else if (this.BavProdukt().IstEntgeltumwandlungBav()) {
                    variablenListe.Add(new BT_DruckVarWert("ZuwendungEntgelt", 1) { Checkbox = true });
                    variablenListe.Add(new BT_DruckVarWert("ZuwendungAGfinanziert", 0) { Checkbox = true });
                } else {
                    variablenListe.Add(new BT_DruckVarWert("ZuwendungEntgelt", 0) { Checkbox = true, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("ZuwendungAGfinanziert", 0) { Checkbox = true, FormularfeldBleiben = true });
                } // IF


                // Personengruppen
                for (int nr = 1; nr <= 4; nr++) {
                    // Four empty rows: PersGrp1 to PersGrp4 at 520 wide, then PersBez1 to PersBez4
                    // at 1060 wide.
                    variablenListe.Add(new BT_DruckVarWert("PersGrp" + nr, "") { FormularfeldBleiben = true, FeldBreite = 520 });
                }
                for (int nr = 1; nr <= 4; nr++) {
                    variablenListe.Add(new BT_DruckVarWert("PersBez" + nr, "") { FormularfeldBleiben = true, FeldBreite = 1060 });
                }

                invar.VariablenListe = variablenListe;
                this.m_variantenListe.Add(invar);
                // Each page of this layout is followed by its own logo call, in addition to the
                // one placed before page 1.
                SYRIVO.Net.BL.BasisDruck.AllgemeinDruckFormulare.AnhaengenLogos(
                    BavProdukt(), ref m_variantenListe, base.Daten.Vermittler, false, false, false, false);


                // ----------------------------------------------------------------
                // 2. Seite
                // ----------------------------------------------------------------
                invar = new BT_DruckInfo("BA645-2") {
                    VariantenNrInReport = 2,
                    ElmevexName = "BT_PW_BAV001.elmevex"
                };
                variablenListe = new List<BT_DruckVarWert>();

                // Page 2 is an empty grid. Each of the 21 column prefixes gets rows 1 to 5, so
                // NameM gives NameM1 to NameM5, for 105 null fields in all, each 280 wide.
                string[] mitarbeiterFelder = {
                    "PersGrpM", "NameM", "StrM", "OrtM", "GebdatM", "GeschlechtM", "NationM", "BerufM", "OrganM",
                    "BeintrittM", "ZWM", "BeitragM", "TarifM", "RGZM", "EAM", "RBeginnM", "StatusM",
                    "NameMVP", "GebdatMVP", "GeschlechtMVP", "StatusMVP"
                };
                foreach (string feld in mitarbeiterFelder) {
                    for (int nr = 1; nr <= 5; nr++) {
                        variablenListe.Add(new BT_DruckVarWert(feld + nr, null) { FeldBreite = 280, FormularfeldBleiben = true });
                    }
                }

                invar.VariablenListe = variablenListe;
                this.m_variantenListe.Add(invar);
                SYRIVO.Net.BL.BasisDruck.AllgemeinDruckFormulare.AnhaengenLogos(
                    BavProdukt(), ref m_variantenListe, base.Daten.Vermittler, false, false, false, false);


                // ----------------------------------------------------------------
                // 3. Seite
                // ----------------------------------------------------------------
                invar = new BT_DruckInfo("BA645-3") {
                    VariantenNrInReport = 3,
                    ElmevexName = "BT_PW_BAV001.elmevex"
                };
                // Page 3 is added with no variable list.
                this.m_variantenListe.Add(invar);
                SYRIVO.Net.BL.BasisDruck.AllgemeinDruckFormulare.AnhaengenLogos(
                    BavProdukt(), ref m_variantenListe, base.Daten.Vermittler, false, false, false, false);


                // ----------------------------------------------------------------
                // 4. Seite
                // ----------------------------------------------------------------
                invar = new BT_DruckInfo("BA645-4") {
                    VariantenNrInReport = 4,
                    ElmevexName = "BT_PW_BAV001.elmevex"
                };
                variablenListe = new List<BT_DruckVarWert>();

                // The first ortDatum entry on page 4 reuses oDatum from the top of the method.
                if (string.IsNullOrWhiteSpace(oDatum)) {
                    variablenListe.Add(new BT_DruckVarWert("ortDatum", null) { FeldBreite = 770, FormularfeldBleiben = true });
                } else {
                    variablenListe.Add(new BT_DruckVarWert("ortDatum", oDatum));
                }


                // Vermittler
                if ((base.Daten.Vermittler != null) && (base.Daten.Vermittler.FirstOrDefault() != null)
                    && (base.Daten.Vermittler.FirstOrDefault().Niederlassungsdaten != null)) {

                    // Same intermediary rules as in the one-page layout. In addition, Bnummer and
                    // Bname are added, and Aname is also emitted when intermediary data is
                    // missing.
                    if (string.IsNullOrEmpty(base.Daten.Vermittler.FirstOrDefault().VermittlernummerVU)) {
                        variablenListe.Add(new BT_DruckVarWert("Anummer", "") { FeldBreite = 770, FormularfeldBleiben = true });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("Anummer", base.Daten.Vermittler.FirstOrDefault().VermittlernummerVU));
                    }// VermittlernummerVU


                    List<BT_Partner> _vm = base.Daten.GetVermittler();
                    BT_Partner _Aname = null;
                    StringBuilder partner = new StringBuilder();

                    if (_vm.Count > 0) {
                        _Aname = _vm[0];
                    }// _vm GetVermittler()

                    if (_Aname != null) {
                        if (_Aname.Anrede != null) {
                            partner.Append(BT_EnumToString.Anrede(_Aname.Anrede));
                            partner.Append(" ");
                        }
                        if (_Aname.GetType() == typeof(BT_Person)) {
                            BT_Person _person = (_Aname as BT_Person);
                            partner.Append(_person.NamensString(true));
                        } else {
                            partner.Append(_Aname.NamensString(true));
                        }
                    }// _vm GetVermittler()

                    if (!string.IsNullOrEmpty(base.Daten.Vermittler.FirstOrDefault().VermittlernummerVM)
                        && base.Daten.Vermittler.FirstOrDefault().VermittlernummerVM != "5u9Entwickler4e7") {
                        partner.Append(", ");
                        partner.Append(base.Daten.Vermittler.FirstOrDefault().VermittlernummerVM);
                    }// VermittlernummerVM

                    if (string.IsNullOrWhiteSpace(partner.ToString())) {
                        variablenListe.Add(new BT_DruckVarWert("Aname", "") { FeldBreite = 770, FormularfeldBleiben = true });
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("Aname", partner.ToString()));
                    }// Name Vermittler/Verwalter

                    // Bnummer and Bname are never filled.
                    variablenListe.Add(new BT_DruckVarWert("Bnummer", null) { FeldBreite = 770, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("Bname", null) { FeldBreite = 770, FormularfeldBleiben = true });

                    if (_Aname != null) {
                        if (string.IsNullOrWhiteSpace(_Aname.EMail())) {
                            variablenListe.Add(new BT_DruckVarWert("eMail", "") { FeldBreite = 1670, FormularfeldBleiben = true });
                        } else {
                            variablenListe.Add(new BT_DruckVarWert("eMail", _Aname.EMail()));
                        }
                    } else {
                        variablenListe.Add(new BT_DruckVarWert("eMail", "") { FeldBreite = 1670, FormularfeldBleiben = true });
                    }// Eigenschaften EMail

                } else {
                    // Without intermediary data, all five fields are null-valued kept fields.
                    variablenListe.Add(new BT_DruckVarWert("Anummer", null) { FeldBreite = 770, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("Aname", null) { FeldBreite = 770, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("Bnummer", null) { FeldBreite = 770, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("Bname", null) { FeldBreite = 770, FormularfeldBleiben = true });
                    variablenListe.Add(new BT_DruckVarWert("eMail", null) { FeldBreite = 1670, FormularfeldBleiben = true });
                }// Vermittler-Daten



                //Ort Datum
                oDatum = "";
                // Recomputes place and date from antrag with the same comma rule as at the top of
                // the method.
                if (antrag != null) {
                    oDatum = antrag.Antragsort;
                    if (!string.IsNullOrWhiteSpace(oDatum)) {
                        if (antrag.Antragsdatum_DateTime.HasValue) {
                            oDatum += ", ";
                        }
                    }
                    if (antrag.Antragsdatum_DateTime.HasValue) { oDatum += antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy"); }
                }

                if (string.IsNullOrWhiteSpace(oDatum)) {
                    variablenListe.Add(new BT_DruckVarWert("ortDatum", null) { FeldBreite = 770, FormularfeldBleiben = true });
                } else {
                    variablenListe.Add(new BT_DruckVarWert("ortDatum", oDatum));
                }

                // The final entry has no value, only the FeldQuickInfo label "Firma". The page 4
                // variant is then added last, after page 3.
                variablenListe.Add(new BT_DruckVarWert("BA645_UnterFirma") { FeldQuickInfo = "Firma" });
                invar.VariablenListe = variablenListe;
                this.m_variantenListe.Add(invar);
            }
        }
    }
}
