/*
 * Builds the ordered print blocks (BT_DruckInfo) for one insured person's application questions: a
 * header, health questions, prior-insurance questions with optional detail blocks, self-employed
 * data and a residence block. The main method uses the long question set for Vollversicherung,
 * Beihilfe or OPT tariffs and a shorter, tariff-dependent set otherwise. It skips the printed
 * health questions when they were already answered at the point of sale. The prior-insurance
 * builders return their answers through out parameters, and those answers decide which detail
 * blocks follow. The instance field _blockBeiblätterGesetztJn is shared across calls, so once it
 * is set the supplementary-sheets question is not added again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        //VVG
        IEnumerable<BT_DruckInfo> ErzeugeAntragsfragenVersichertePerson(BT_KrankenProdukt krankenProdukt, BT_Person person, String vpNrText, String nameVp, DateTime? beginn)
        {
            // Blocks are appended in print order, so the order of the AddRange/Add calls below is
            // the order in which they appear in the document.
            List<BT_DruckInfo> r = new List<BT_DruckInfo>();

            r.AddRange(ErzeugeAntragsfragenKopf(krankenProdukt, vpNrText, nameVp));

            // Age at the start date; if either the start date or the birth date is missing the age
            // becomes 0, which disables every age-gated question below (Zahnfragen and both ZV
            // flags need at least 4).
            var alter = beginn.HasValue && person.Geburtsdatum_DateTime.HasValue ? BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.Value, beginn.Value) : 0;
            var IstBerufstätig = Util.IstBerufstätig(person);

            // Set only when the point-of-sale questionnaire was actually printed; both product
            // branches then leave out their own health questions but still print the
            // prior-insurance questions.
            bool FragenAmPOS = false;

            // The point-of-sale path needs an application with a BT_Antragspruefung whose
            // FragenAmPOS is explicitly true; null or false falls through to the printed
            // questions.
            var mdAntragspruefung = this.Antrag != null ? this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault() : null;
            if (mdAntragspruefung != null && mdAntragspruefung.FragenAmPOS.HasValue && mdAntragspruefung.FragenAmPOS.Value)
            {
                var mdRisiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
                // The questionnaire must contain at least one BT_Fragenkomplex, and its first one
                // must hold at least one BT_Element, or FragenAmPOS stays false.
                if (mdRisiko != null && mdRisiko.Fragenkomplex.OfType<BT_Fragenkomplex>().Any())
                {
                    BT_Fragenkomplex fragengesundfert = mdRisiko.Fragenkomplex.OfType<BT_Fragenkomplex>().First();
                    if (fragengesundfert != null && fragengesundfert.Element.OfType<BT_Element>().Any())
                    {
                        r.AddRange(ErzeugeGesundheitsfragenPOS(fragengesundfert, vpNrText, nameVp, this.Antrag.BeiblaetterVerwendet));
                        FragenAmPOS = true;
                    }
                }
            }

            // Any one of the three conditions selects the long question set, e.g. a product with a
            // single OPT tariff among other tariffs still gets it.
            if (krankenProdukt.IstVollversicherung() || krankenProdukt.IstBeihilfe() || krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().Any(t => t.IstOPT()))

            {
                if (!FragenAmPOS)
                {
                    r.AddRange(ErzeugeGesundheitsfragenLang(vpNrText, nameVp, alter, IstBerufstätig));

                    // The flag is never reset here, so for several insured persons on one
                    // application the supplementary-sheets question is printed only after the
                    // first person's health questions.
                    if (!_blockBeiblätterGesetztJn)
                    {
                        r.Add(ErzeugeFrageZusätzlicheBlätter(vpNrText, nameVp, this.Antrag.BeiblaetterVerwendet));
                        _blockBeiblätterGesetztJn =true;
                    }

                    r.AddRange(ErzeugeGesundheitsfragenLangZusatzangaben(vpNrText, nameVp, alter, IstBerufstätig));
                }
                // Each out value is an answer to one prior-insurance question; 1 and null both
                // count as needing details further down.
                r.AddRange(ErzeugeVorvertragsfragenLang(krankenProdukt, person, vpNrText, nameVp, out Int32? checkZalrorix , out Int32? checkPkv , out Int32? checkPpv, out Int32? checkBvp, out Int32? checkFvs, out Int32? checkBka, out Int32? checkSbv));

                // An unanswered question (null) is treated like a yes, so detail blocks are
                // printed for the applicant to fill in by hand rather than silently omitted.
                if (!checkZalrorix.HasValue || checkZalrorix.Value == 1
                || !checkPkv.HasValue || checkPkv.Value == 1
                || !checkPpv.HasValue || checkPpv.Value == 1
                || !checkBvp.HasValue || checkBvp.Value == 1
                || !checkFvs.HasValue || checkFvs.Value == 1
                || !checkBka.HasValue || checkBka.Value == 1
                || !checkSbv.HasValue || checkSbv.Value == 1)
                {
                    r.AddRange(ErzeugeVorvertragsfragenZusatzangabenLang(person, vpNrText, nameVp, checkZalrorix, checkPkv, checkPpv, checkBvp, checkFvs, checkBka, checkSbv));
                }
            }
            else
            {
                // In the short branch a TG6 product replaces all other health questions with the
                // single block BT014T000.
                bool fragenTG6 = krankenProdukt.HatTG6();

                if (!FragenAmPOS)
                {
                    if (fragenTG6)
                    {
                        var mdFrage = new List<BT_DruckVarWert> { new BT_DruckVarWert("Nr", vpNrText), new BT_DruckVarWert("Name", nameVp) };
                        // Both checkboxes share the field name built from "frage1", so they form
                        // one yes/no pair; they are created without a value.
                        mdFrage.Add(new BT_DruckVarWert("nein_frage1") { FeldName = Feldname("frage1", "BT014T000", vpNrText), Checkbox = true });
                        mdFrage.Add(new BT_DruckVarWert("ja_frage1") { FeldName = Feldname("frage1", "BT014T000", vpNrText), Checkbox = true });

                        r.Add(new BT_DruckInfo("BT014T000", mdFrage) { VariantenNrInReport = 140, Abstand = BT_BausteinAbstand.Keiner });
                    }
                    else
                    {
                        bool Standardfragen = HatStandardfragen(krankenProdukt.Elementarprodukt);
                        bool Alternativfragen = HatAlternativfragen(krankenProdukt.Elementarprodukt);
                        bool Pflegefragen = HatPflegefragen(krankenProdukt.Elementarprodukt);
                        // Age bounds are inclusive: ZwischenVer applies from 4 to 18, ZusatzVer
                        // from 4 upward, e.g. age 19 sets ZusatzVer but not ZwischenVer.
                        bool Zahnfragen = HatZahnfrage(krankenProdukt.Elementarprodukt) && alter >= 4;
                        bool ZwischenVer = krankenProdukt.HatZV() && alter >= 4 && alter <= 18;
                        bool ZusatzVer = krankenProdukt.HatZV() && alter >= 4;
                        bool HatInform = krankenProdukt.HatInform();

                        // If none of the flags is set, no health block is emitted and the
                        // supplementary-sheets flag stays unchanged for a later person.
                        if (Standardfragen || Alternativfragen || Pflegefragen || Zahnfragen || ZwischenVer || ZusatzVer || HatInform)
                        {
                            r.AddRange(ErzeugeGesundheitsfragen(vpNrText, nameVp, Standardfragen, Alternativfragen, Pflegefragen, Zahnfragen, ZwischenVer, ZusatzVer, HatInform));
                            if (!_blockBeiblätterGesetztJn)
                            {
                                r.Add(ErzeugeFrageZusätzlicheBlätter(vpNrText, nameVp, this.Antrag.BeiblaetterVerwendet));
                                _blockBeiblätterGesetztJn = true;
                            }
                            r.AddRange(ErzeugeGesundheitsfragenZusatzangaben(vpNrText, nameVp, Standardfragen, Alternativfragen, Pflegefragen, Zahnfragen, ZwischenVer, ZusatzVer)); /*additional angaben*/
                        }
                    }
                }
                // The short branch asks only three prior-insurance questions, so only three out
                // values are checked here.
                r.AddRange(ErzeugeVorvertragsfragen(krankenProdukt, person, vpNrText, nameVp, out Int32? checkZalrorix, out Int32? checkPkv, out Int32? checkPpv));//vorversicherungsangaben

                if (!checkZalrorix.HasValue || checkZalrorix.Value == 1
                    || !checkPkv.HasValue || checkPkv.Value == 1
                    || !checkPpv.HasValue || checkPpv.Value == 1)
                {
                    r.AddRange(ErzeugeVorvertragsfragenZusatzangaben(krankenProdukt, person, vpNrText, nameVp, checkZalrorix, checkPkv, checkPpv));
                }
            }

            // Self-employed data is added in both branches, independent of the point-of-sale path.
            if (person.IstSelbststaendigOhneGrvVersorgungswerk())
            {
                r.AddRange(ErzeugeSelbststaendigenDaten(person, vpNrText, nameVp, false));
            }
            bool includeSituation = true;
            // A person with nationality L037 gets no residence block; a missing nationality keeps
            // it.
            if (person.Staatsangehoerigkeit != null)
                if (person.Staatsangehoerigkeit == BT_ST_Laenderkennzeichen.L037) includeSituation = false;
            if (includeSituation) r.Add(ErzeugeSituationsberichtfragen(person, vpNrText, nameVp));

            return r;
        }

        /// <summary>
        /// Builds the residence block BT022T000 as a group so table rows can be removed from it;
        /// work-permit and stay data come from the person's first BT_Risikopruefung, if any.
        /// </summary>
        private static BT_DruckInfo ErzeugeSituationsberichtfragen(BT_Person person, String vpNrText, String nameVp)
        {
            //Fragen nach dem Wohnsitz
            var mdRisiko = person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault();
            // With no risk check, every permit and stay field below is printed empty.
            var mdAg = mdRisiko != null ? mdRisiko.Arbeitsgenehmigung : null;

            var mdDruckParam = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Nr", vpNrText), new BT_DruckVarWert("Name", nameVp) };

            var mdGruppe = new BT_DruckInfoGruppen("BT022T000", mdDruckParam) { VariantenNrInReport = 220, Abstand = BT_BausteinAbstand.Keiner };

            // Encodes the permit answer for the "no" box: 1 when the permit is explicitly not
            // valid, 0 when valid, null when unknown.
            int? arbeitsgenehmigung = null;
            if (mdAg != null)
                if (mdAg.GueltigeArbeitsgenehmigung != null)
                    arbeitsgenehmigung = (mdAg.GueltigeArbeitsgenehmigung == false) ? 1 : 0;

            mdDruckParam.Add(new BT_DruckVarWert("nein_aufenthalt", arbeitsgenehmigung) { FeldName = Feldname("aufenthalt", "BT022T000", vpNrText), Checkbox = true });

            if (mdAg != null)
                if (mdAg.GueltigeArbeitsgenehmigung != null)
                    arbeitsgenehmigung = (mdAg.GueltigeArbeitsgenehmigung == true) ? 1 : 0;
            mdDruckParam.Add(new BT_DruckVarWert("ja_aufenthalt", arbeitsgenehmigung) { FeldName = Feldname("aufenthalt", "BT022T000", vpNrText), Checkbox = true });

            // With no valid permit the validity rows are dropped from table TabSituation through
            // AddDeleteZeile(0, 3) instead of being printed blank.
            if (arbeitsgenehmigung != null && arbeitsgenehmigung == 0)
            {
                var mdGruppeelemente = new BT_DruckInfoErweitert("TabSituation") { ZusatzInfo = BT_BausteinZusatzInfo.TabelleZeilenLoeschen };
                mdGruppeelemente.AddDeleteZeile(0, 3);
                mdGruppe.AddGruppeelemente(mdGruppeelemente);
            }
            else
                mdDruckParam.Add(new BT_DruckVarWert("gueltig", arbeitsgenehmigung == null ? null : (mdAg.GueltigBis_DateTime == null ? "unbegrenzt" : mdAg.GueltigBis_Datum)) { FeldName = Feldname("gueltig", "BT022T000", vpNrText) });

            // DateTime.MinValue as the end of stay is printed as "unbegrenzt"; a missing risk
            // check or end date leaves the field empty.
            mdDruckParam.Add(new BT_DruckVarWert("dauer", mdRisiko == null || mdRisiko.AufenthaltBis_DateTime == null ? null : (mdRisiko.AufenthaltBis_DateTime == DateTime.MinValue ? "unbegrenzt" : mdRisiko.AufenthaltBis_Datum)) { FeldName = Feldname("dauer", "BT022T000", vpNrText) });

            mdDruckParam.Add(new BT_DruckVarWert("seit", Feldinhalt(person.InDeutschlandAnsaessigSeit_Datum)) { FeldName = Feldname("seit", "BT022T000", vpNrText) });
            return mdGruppe;
        }

        /// <summary>
        /// Emits the header BT020T000 followed by one BT021T001 row per prior insurance that was
        /// answered yes or left unanswered, all attached to one group.
        /// </summary>
        private static IEnumerable<BT_DruckInfo> ErzeugeVorvertragsfragenZusatzangaben(BT_KrankenProdukt krankenProdukt, BT_Person person, String vpNrText, String nameVp, Int32? checkZalrorix, Int32? checkPkv, Int32? checkPpv)
        {
            List<BT_DruckInfo> r = new List<BT_DruckInfo>();
            List<BT_DruckVarWert> mdDruckParam;
            mdDruckParam = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Nr", vpNrText), new BT_DruckVarWert("Name", nameVp) };
            // Marks the start of the group; the last row added below closes it.
            r.Add(new BT_DruckInfo("BT020T000", mdDruckParam) { VariantenNrInReport = 200, Abstand = BT_BausteinAbstand.Keiner, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true });

            if (checkZalrorix == null || checkZalrorix.Value == 1)
            {
                // Statutory health insurance row; the template fields "zalrorix" and
                // "seit_zalrorix" are filled with the insurer's name and the insured-since date.
                mdDruckParam = new List<BT_DruckVarWert>() { new BT_DruckVarWert("kv", "Eine gesetzliche Krankenversicherung") };
                String mdZalrorixName = person.GesetzlicheKrankenversicherung != null ? person.GesetzlicheKrankenversicherung.ZalrorixName : null;
                mdDruckParam.Add(new BT_DruckVarWert("zalrorix", Feldinhalt(mdZalrorixName)) { FeldBreite = 740, FeldName = Feldname("zalrorix", "BT021T001", vpNrText) });
                // The same string variable is reused for the insured-since date.
                mdZalrorixName = person.GesetzlicheKrankenversicherung != null ? person.GesetzlicheKrankenversicherung.VersichertSeit_Datum : null;
                mdDruckParam.Add(new BT_DruckVarWert("seit_zalrorix", Feldinhalt(mdZalrorixName)) { FeldName = Feldname("seit_zalrorix", "BT021T001", vpNrText) });

                r.Add(new BT_DruckInfo("BT021T001", mdDruckParam) { VariantenNrInReport = 211, Abstand = BT_BausteinAbstand.Withdot, AnGruppeAnhaengen = true });
            }

            if (checkPkv == null || checkPkv.Value == 1)
            {
                // Private health insurance row; it fills the same template fields as above but
                // under distinct form field names (pkv, seit_pkv) so the rows do not collide.
                mdDruckParam = new List<BT_DruckVarWert>() { new BT_DruckVarWert("kv", "Eine private Krankenversicherung") };
                String mdZalrorixName = person.PrivateKrankenversicherung != null ? person.PrivateKrankenversicherung.PkvName : null;
                mdDruckParam.Add(new BT_DruckVarWert("zalrorix", Feldinhalt(mdZalrorixName)) { FeldBreite = 740, FeldName = Feldname("pkv", "BT021T001", vpNrText) });
                mdZalrorixName = person.PrivateKrankenversicherung != null ? person.PrivateKrankenversicherung.VersichertSeit_Datum : null;
                mdDruckParam.Add(new BT_DruckVarWert("seit_zalrorix", Feldinhalt(mdZalrorixName)) { FeldName = Feldname("seit_pkv", "BT021T001", vpNrText) });

                r.Add(new BT_DruckInfo("BT021T001", mdDruckParam) { VariantenNrInReport = 211, Abstand = BT_BausteinAbstand.Withdot, AnGruppeAnhaengen = true });
            }

            if (checkPpv == null || checkPpv.Value == 1)
            {
                // Long-term care row; the insurer name comes from VersichertBei on the private
                // care insurance.
                mdDruckParam = new List<BT_DruckVarWert>() { new BT_DruckVarWert("kv", "Eine gesetzliche oder private Pflege-" + "pflichtversicherung") };
                String mdZalrorixName = person.PrivatePflegepflichtversicherung != null ? person.PrivatePflegepflichtversicherung.VersichertBei : null;
                mdDruckParam.Add(new BT_DruckVarWert("zalrorix", Feldinhalt(mdZalrorixName)) { FeldBreite = 740, FeldName = Feldname("ppv", "BT021T001", vpNrText) });
                mdZalrorixName = person.PrivatePflegepflichtversicherung != null ? person.PrivatePflegepflichtversicherung.VersichertSeit_Datum : null;
                mdDruckParam.Add(new BT_DruckVarWert("seit_zalrorix", Feldinhalt(mdZalrorixName)) { FeldName = Feldname("seit_ppv", "BT021T001", vpNrText) });

                r.Add(new BT_DruckInfo("BT021T001", mdDruckParam) { VariantenNrInReport = 211, Abstand = BT_BausteinAbstand.Withdot, AnGruppeAnhaengen = true });
            }

            // The list always holds at least the header, so Last() has an element; if no row was
            // added the header itself closes the group.
            r.Last().LetzterBausteinInGruppe = true;

            return r;
        }
    }
}
