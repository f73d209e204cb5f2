/*
 * Writes one partner's captured advisory form fields into the business data. It first makes sure
 * every target exists: the partner's analysis data (seeded with a cheapest-care module), a
 * BT_Beratung entry in the process data, that entry's recommendation list, and a recommendation
 * whose EmpfehlungFuer carries the partner ID. It then walks the fields whose setter is not
 * suppressed. Each field goes through SetWertBeratung, and known keys also adjust daily allowance
 * tariffs, child fields, need wishes with priorities, recommendation texts and reasons.
 * SetzeBegruendungZustimmung runs last for every field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Returns without changes when HolePartner finds no partner for _id; otherwise every field
        /// in _erfassungInfos is applied to that partner, its analysis data and its recommendation.
        /// </summary>
        public void SetWertBeratungPerson(List<BT_ErfassungsfeldInfo> _erfassungInfos, string _id)
        {
            var person = this.HolePartner(_id);

            if (person == null)
                return;

            // In the care calculator, a BT_Person without statutory health insurance gets an empty
            // instance here, before any field setter runs.
            if (this.IstPflegerechner() && person is BT_Person && (person as BT_Person).GesetzlicheKrankenversicherung == null)
                (person as BT_Person).GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();

            // A missing analysis block is created with one desired care module of type
            // GuenstigsteVersorgung, so a first call always starts with that default.
            if (person.GetAnalysePartnerDaten() == null)
            {
                person.ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten
                {
                    GewuenschteVersorgung =
                        {
                            new BT_GewuenschterVersorgungsbaustein { ArtID = BT_ST_Versorgungsart.GuenstigsteVersorgung}
                        }
                });
            }
            // The lookup runs again after the possible insert, so both paths obtain the analysis
            // data the same way; all need wishes below are appended to it.
            var analysePartnerdate = person.GetAnalysePartnerDaten();

            // At most one BT_Beratung is added here; if several already exist, the next line uses
            // the last one.
            if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().Count() == 0)
                Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Beratung());

            var beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().LastOrDefault();

            // A null recommendation list is replaced by an empty one, so the lookup below and the
            // later Add both work on a list.
            if (beratung.Empfehlung == null)
                beratung.Empfehlung = new BT_List<BT_Empfehlung>();

            // The first recommendation whose target partner ID equals _id is reused; a later call
            // for the same partner therefore edits the same recommendation instead of adding
            // another.
            var empfehlung = beratung.Empfehlung.FirstOrDefault(_emp => _emp.EmpfehlungFuer.PartnerID == _id);

            if (empfehlung == null)
            {
                // A new recommendation gets its target set to _id before it is added, so the
                // lookup above finds it on the next call.
                empfehlung = new BT_Empfehlung(true);

                empfehlung.EmpfehlungFuer = new BT_EmpfehlungFuer(true)
                {
                    PartnerID = _id
                };
                beratung.Empfehlung.Add(empfehlung);
            }

            //Alle Bedürfnisfragen + zusätzliche Wünsche
            foreach (var erfassungInfo in _erfassungInfos.Where(_efi => !BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_efi)))
            {
                // Partners that are not BT_Person skip SetWertBeratung and the income branch; the
                // key checks below still run for them.
                var beratungPerson = person as BT_Person;
                if (beratungPerson != null)
                    SetWertBeratung(erfassungInfo, beratungPerson);

                if (erfassungInfo.Schluessel == "AngabenEinkommen" && beratungPerson != null)
                {
                    // BedarfsgerechteAngaben receives the negated answer: false or null gives
                    // true, and only an explicit true gives false.
                    BedarfsgerechteAngaben(beratungPerson.PartnerID, erfassungInfo.WertBool() != true);
                    // With an explicit true and an existing health product, each daily allowance
                    // tariff the product has (6, 13, 26, 52) is passed to SetzeOderLoescheTagegeld
                    // with MinTagessatzTA and 1; tariffs the product lacks are not touched.
                    if (erfassungInfo.WertBool() == true && this.HoleKrankenProdukt(beratungPerson) != null)
                    {
                        if (this.HoleKrankenProdukt(beratungPerson).HatTA6())
                            this.HoleKrankenProdukt(beratungPerson).SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PKV_TAGEGELD6, BT_KrankenBegrenzungen.MinTagessatzTA, 1);
                        if (this.HoleKrankenProdukt(beratungPerson).HatTA13())
                            this.HoleKrankenProdukt(beratungPerson).SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PKV_TAGEGELD13, BT_KrankenBegrenzungen.MinTagessatzTA, 1);
                        if (this.HoleKrankenProdukt(beratungPerson).HatTA26())
                            this.HoleKrankenProdukt(beratungPerson).SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PKV_TAGEGELD26, BT_KrankenBegrenzungen.MinTagessatzTA, 1);
                        if (this.HoleKrankenProdukt(beratungPerson).HatTA52())
                            this.HoleKrankenProdukt(beratungPerson).SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PKV_TAGEGELD52, BT_KrankenBegrenzungen.MinTagessatzTA, 1);
                    }
                }

                // The income group carries its own child fields, and each one is passed to
                // SetWertPerson with the same person.
                if (erfassungInfo.Schluessel == "GruppeEinkommensdaten")
                {
                    foreach (var kindInfo in erfassungInfo.KindInfos)
                        SetWertPerson(kindInfo, beratungPerson);
                }

                // Each need key below maps to one BT_ST_KVZusatzProduktattribut. The field must be
                // a BT_ErfassungsfeldInfo<bool?> for the cast to succeed. True gives priority
                // Muss, while false or null gives SollEher. Every call appends a new wish;
                // existing wishes with the same ArtID stay in the list.
                if (erfassungInfo.Schluessel == "BeratungRisiko")
                {
                    var xc = new BT_KVZusatzWunsch
                    {
                        ArtID = BT_ST_KVZusatzProduktattribut.BedarfPKV
                    };

                    if (((BT_ErfassungsfeldInfo<bool?>)erfassungInfo).Wert == true)
                        xc.Prioritaet = BT_ST_Prioritaet.Muss;
                    else
                        xc.Prioritaet = BT_ST_Prioritaet.SollEher;

                    analysePartnerdate.KVZusatzWunsch.Add(xc);
                }

                if (erfassungInfo.Schluessel == "BeratungZahnersatz")
                {
                    var xc = new BT_KVZusatzWunsch
                    {
                        ArtID = BT_ST_KVZusatzProduktattribut.BedarfZahnersatz
                    };

                    if (((BT_ErfassungsfeldInfo<bool?>)erfassungInfo).Wert == true)
                        xc.Prioritaet = BT_ST_Prioritaet.Muss;
                    else
                        xc.Prioritaet = BT_ST_Prioritaet.SollEher;

                    analysePartnerdate.KVZusatzWunsch.Add(xc);
                }

                if (erfassungInfo.Schluessel == "BeratungVorsorge")
                {
                    var xc = new BT_KVZusatzWunsch
                    {
                        ArtID = BT_ST_KVZusatzProduktattribut.BedarfVorsorge
                    };

                    if (((BT_ErfassungsfeldInfo<bool?>)erfassungInfo).Wert == true)
                        xc.Prioritaet = BT_ST_Prioritaet.Muss;
                    else
                        xc.Prioritaet = BT_ST_Prioritaet.SollEher;

                    analysePartnerdate.KVZusatzWunsch.Add(xc);
                }

                // The hospital key maps to BedarfStationaer, and the separate hospital daily
                // allowance key below maps to BedarfKrankenhaustagegeld.
                if (erfassungInfo.Schluessel == "BeratungKrankenhaus")
                {
                    var xc = new BT_KVZusatzWunsch
                    {
                        ArtID = BT_ST_KVZusatzProduktattribut.BedarfStationaer
                    };

                    if (((BT_ErfassungsfeldInfo<bool?>)erfassungInfo).Wert == true)
                        xc.Prioritaet = BT_ST_Prioritaet.Muss;
                    else
                        xc.Prioritaet = BT_ST_Prioritaet.SollEher;

                    analysePartnerdate.KVZusatzWunsch.Add(xc);
                }

                if (erfassungInfo.Schluessel == "BeratungUnfall")
                {
                    var xc = new BT_KVZusatzWunsch
                    {
                        ArtID = BT_ST_KVZusatzProduktattribut.BedarfUnfall
                    };

                    if (((BT_ErfassungsfeldInfo<bool?>)erfassungInfo).Wert == true)
                        xc.Prioritaet = BT_ST_Prioritaet.Muss;
                    else
                        xc.Prioritaet = BT_ST_Prioritaet.SollEher;

                    analysePartnerdate.KVZusatzWunsch.Add(xc);
                }

                if (erfassungInfo.Schluessel == "BeratungKrankenhaustagegeld")
                {
                    var xc = new BT_KVZusatzWunsch
                    {
                        ArtID = BT_ST_KVZusatzProduktattribut.BedarfKrankenhaustagegeld
                    };

                    if (((BT_ErfassungsfeldInfo<bool?>)erfassungInfo).Wert == true)
                        xc.Prioritaet = BT_ST_Prioritaet.Muss;
                    else
                        xc.Prioritaet = BT_ST_Prioritaet.SollEher;

                    analysePartnerdate.KVZusatzWunsch.Add(xc);
                }

                if (erfassungInfo.Schluessel == "BeratungPflege")
                {
                    var xc = new BT_KVZusatzWunsch
                    {
                        ArtID = BT_ST_KVZusatzProduktattribut.BedarfPflege
                    };

                    if (((BT_ErfassungsfeldInfo<bool?>)erfassungInfo).Wert == true)
                        xc.Prioritaet = BT_ST_Prioritaet.Muss;
                    else
                        xc.Prioritaet = BT_ST_Prioritaet.SollEher;

                    analysePartnerdate.KVZusatzWunsch.Add(xc);
                }

                // BeratungLuecke is stored under BedarfBhbAAWEigenanteil.
                if (erfassungInfo.Schluessel == "BeratungLuecke")
                {
                    var xc = new BT_KVZusatzWunsch
                    {
                        ArtID = BT_ST_KVZusatzProduktattribut.BedarfBhbAAWEigenanteil
                    };

                    if (((BT_ErfassungsfeldInfo<bool?>)erfassungInfo).Wert == true)
                        xc.Prioritaet = BT_ST_Prioritaet.Muss;
                    else
                        xc.Prioritaet = BT_ST_Prioritaet.SollEher;

                    analysePartnerdate.KVZusatzWunsch.Add(xc);
                }

                // Same pattern: true gives Muss, anything else gives SollEher, and the wish is
                // appended.
                if (erfassungInfo.Schluessel == "BeratungOptionsrecht")
                {
                    var xc = new BT_KVZusatzWunsch
                    {
                        ArtID = BT_ST_KVZusatzProduktattribut.BedarfOptionsrecht
                    };

                    if (((BT_ErfassungsfeldInfo<bool?>)erfassungInfo).Wert == true)
                        xc.Prioritaet = BT_ST_Prioritaet.Muss;
                    else
                        xc.Prioritaet = BT_ST_Prioritaet.SollEher;

                    analysePartnerdate.KVZusatzWunsch.Add(xc);
                }

                // The foreign cover need follows the same pattern with BedarfAusland.
                if (erfassungInfo.Schluessel == "BeratungAusland")
                {
                    var xc = new BT_KVZusatzWunsch
                    {
                        ArtID = BT_ST_KVZusatzProduktattribut.BedarfAusland
                    };

                    if (((BT_ErfassungsfeldInfo<bool?>)erfassungInfo).Wert == true)
                        xc.Prioritaet = BT_ST_Prioritaet.Muss;
                    else
                        xc.Prioritaet = BT_ST_Prioritaet.SollEher;

                    analysePartnerdate.KVZusatzWunsch.Add(xc);
                }

                // The recommended cover text is taken only from a string-typed field; a field of
                // another type leaves Beschreibung unchanged.
                if (erfassungInfo.Schluessel == "BeratungEmpfohleneAbsicherung")
                {
                    // The as-cast yields null instead of throwing for a non-string field, and that
                    // null is handled by the check below.
                    var textErfassungInfo = erfassungInfo as BT_ErfassungsfeldInfo<string>;
                    if (textErfassungInfo != null)
                        empfehlung.Beschreibung = textErfassungInfo.Wert;
                }

                if (erfassungInfo.Schluessel == "BeratungEmpfohleneAbsicherungBegruendung")
                {
                    // One Sonstiges pro reason is created if absent, then its description is
                    // overwritten, so repeated input replaces the text instead of adding reasons.
                    if (empfehlung.Grund.OfType<BT_GrundPro>().FirstOrDefault(_gr => _gr.ArtID == BT_ST_GrundPro.Sonstiges) == null)
                        empfehlung.Grund.Add(new BT_GrundPro() { ArtID = BT_ST_GrundPro.Sonstiges });

                    empfehlung.Grund.OfType<BT_GrundPro>().FirstOrDefault(_gr => _gr.ArtID == BT_ST_GrundPro.Sonstiges).Beschreibung = erfassungInfo.WertText();
                }
                // BerechnungNichtGewuenscht takes the bool value as is, so a null answer stores
                // null.
                if (erfassungInfo.Schluessel == "BerechnungVersorgungsluecke")
                {
                    person.GetAnalysePartnerDaten().BerechnungNichtGewuenscht = erfassungInfo.WertBool();
                }

                if (erfassungInfo.Schluessel == "BeratungAbweichendeAbsicherungBegruendung")
                {
                    // Same upsert as the pro reason, but for the contra reason Kundenwunsch
                    // holding the justification for deviating cover.
                    if (empfehlung.Grund.OfType<BT_GrundContra>().FirstOrDefault(_gr => _gr.ArtID == BT_ST_GrundContra.Kundenwunsch) == null)
                        empfehlung.Grund.Add(new BT_GrundContra() { ArtID = BT_ST_GrundContra.Kundenwunsch });

                    empfehlung.Grund.OfType<BT_GrundContra>().FirstOrDefault(_gr => _gr.ArtID == BT_ST_GrundContra.Kundenwunsch).Beschreibung = erfassungInfo.WertText();
                }

                // Runs for every field regardless of key, after the key-specific handling; a null
                // or missing bool value is passed as true.
                SetzeBegruendungZustimmung(erfassungInfo.Schluessel, empfehlung, erfassungInfo.WertBool() ?? true);
            }
        }
    }
}
