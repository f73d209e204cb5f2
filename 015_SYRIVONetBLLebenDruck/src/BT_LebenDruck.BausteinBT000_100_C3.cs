/*
 * Builds the print output for one or two persons' work and education details as five checkbox
 * blocks and appends them in a fixed order to the inherited m_variantenListe. The method runs only
 * when at least one of two coverage objects is present and the product passes three exclusion
 * checks. Which of three template variant families is used depends only on which coverage objects
 * are non-null. For each block it turns the person's stored enum or key into one-hot checkbox
 * values, or into all-zero values tagged with a shared form-field name when the data is missing. A
 * scoring code per person is computed first and appended to the first block's variables last.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Returns nothing; its result is either no change at all or exactly five new BT_DruckInfo
        /// entries appended to m_variantenListe. _lebProd is dereferenced without a null check once
        /// either coverage argument is non-null, so callers must pass a product in that case.
        /// _feldergaenzung is appended to every kept form-field name, so calls that pass different
        /// suffixes produce differently named field groups. _vp2 and _r2 default to null, which
        /// gives the single-person layout, although all "2" variables are still emitted.
        /// </summary>
        public void LiefereBausteinBT000_100_C3(BT_Produkt _lebProd, BT_DruckInfo _druckInfFuss, BT_DruckInfo _druckKopf, BT_Person _vp1, BT_ArbeitskraftAbsicherung _r1, string _feldergaenzung = "", BT_Person _vp2 = null, BT_ArbeitskraftAbsicherung _r2 = null)
        {
            // Only the nullness of _r1 and _r2 is used anywhere in this method; their contents are
            // never read. They gate the whole section here and later select the template variant
            // family for each block.
            if (_r1 != null || _r2 != null)
            {
                // If the product reports either of the two PersonenListe based checks, or its main
                // insurance reports IstSgu, nothing is added to m_variantenListe, not even the
                // scoring codes. PersonenListe is an inherited member and is passed unchanged to
                // both checks.
                if (!_lebProd.HatSchuelerBU(PersonenListe) && !_lebProd.HatStudentBU(PersonenListe) && !_lebProd.GetHauptVersicherung().IstSgu())
                {
                    // Both scoring keys are computed before any block exists and are only attached
                    // at the very end, to the first block's variable list. The second call
                    // receives _vp2 as passed, which is null in every single-person call, because
                    // no null check guards it.
                    string ScoringBUElem1 = LiefereVariableBT000_BU_Z17_ScoringSchlüssel(_vp1),
                        ScoringBUElem2 = LiefereVariableBT000_BU_Z17_ScoringSchlüssel(_vp2);

                    // One local per print block, in output order a to e: 1 is job status, 1_T
                    // vocational training, 2 school or university degree, 3 office-work share, 4
                    // management span. Each is assigned in every branch of its three-way if/else
                    // chain below, so all five are non-null by the time they are appended.
                    BT_DruckInfo druckInfZ17_1 = null,
                        druckInfZ17_1_T = null,
                        druckInfZ17_2 = null,
                        druckInfZ17_3 = null,
                        druckInfZ17_4 = null;


                    // Variant selection, repeated with the same test for each of the five blocks:
                    // both coverages give the "0_C3.3" family with variants 385 to 389, only _r2
                    // gives "0_C3.4" with 415 to 419, only _r1 gives "0_C3.2" with 380 to 384.
                    // Example: _r1 set and _r2 null produce "0_C3.2a" with variant 380 here and
                    // "0_C3.2e" with 384 for the last block. All five chains must stay consistent
                    // when one is changed.
                    if (_r1 != null && _r2 != null)
                    {
                        // The first block is the only one created with
                        // BT_BausteinAbstand.KeinAbstand; blocks b to e use kleinerBlock. All five
                        // blocks use the same ElmevexName.
                        druckInfZ17_1 = new BT_DruckInfo("0_C3.3a") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 385, Abstand = BT_BausteinAbstand.KeinAbstand };
                    }
                    else if (_r2 != null)
                    {
                        // This branch changes only the template; the person data still comes from
                        // _vp1 for the unsuffixed variables and _vp2 for the "2" variables,
                        // exactly as in the other branches.
                        druckInfZ17_1 = new BT_DruckInfo("0_C3.4a") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 415, Abstand = BT_BausteinAbstand.KeinAbstand };
                    }
                    else
                    {
                        // Reached only when _r1 is non-null and _r2 is null, because the enclosing
                        // condition already ruled out both being null.
                        druckInfZ17_1 = new BT_DruckInfo("0_C3.2a") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 380, Abstand = BT_BausteinAbstand.KeinAbstand };
                    }

                    // The same footer object is assigned to all five blocks when given. Unlike
                    // blocks b to e, this first block never receives the table header _druckKopf.
                    if (_druckInfFuss != null) { druckInfZ17_1.FussBaustein = _druckInfFuss; }

                    // The name varListe is reused for each block, but each block gets its own list
                    // object. This first list stays referenced by druckInfZ17_1 after varListe is
                    // reassigned, which is why the scoring codes added at the end land in block a.
                    List<BT_DruckVarWert> varListe = new List<BT_DruckVarWert>();

                    #region Berufstand
                    // Berufstand >>>
                    {
                        // Twenty one-hot flags, scoped to this brace block, each emitted as a 0 or
                        // 1 checkbox value. The same locals are reused for the second person,
                        // which is why they are reset before that person's switch.
                        int Angestellter = 0, AngestelltOED = 0, Arbeiter = 0, Beamter = 0, Beamtenanwärter = 0, BeamterPolizist = 0, BeamterSoldat = 0,
                            Praktikant = 0, Wehrdienst = 0, Selbstständig = 0, SelbstständigGRV = 0, SelbstständigVersorgungswerk = 0,
                            Freiberufler = 0, FreierMitarbeiter = 0, Student = 0, StudentLehramt = 0, Auszubildender = 0, Arbeitsloser = 0,
                            SonstigerKeinErwerb = 0, Hausfrau = 0;

                        // The data path needs the person, its Berufstaetigkeit and its
                        // StellungImBeruf. If any of them is null, the else branch emits the same
                        // twenty variable names with zero values and a kept form-field name
                        // instead.
                        if (_vp1 != null && _vp1.Berufstaetigkeit != null && _vp1.Berufstaetigkeit.StellungImBeruf != null)
                        {
                            // The helper reduces the stored status to a string key; the switch
                            // knows keys "1" to "15". Any other key, including null, which a C#
                            // string switch simply does not match, leaves all twenty flags at 0.
                            // The twenty variables are still emitted, but without a kept form
                            // field.
                            string SIBSchluessel = LiefereStellungImBerufAlsSchluessel(_vp1);

                            // Most keys map to one flag directly. Keys "6", "9", "12" and "15"
                            // group several statuses, so those cases look at the raw
                            // StellungImBeruf value again to choose between two or three flags.
                            switch (SIBSchluessel)
                            {
                                case "1":
                                    Angestellter = 1;
                                    break;
                                case "2":
                                    AngestelltOED = 1;
                                    break;
                                case "3":
                                    Arbeiter = 1;
                                    break;
                                case "4":
                                    Beamter = 1;
                                    break;
                                case "5":
                                    Beamtenanwärter = 1;
                                    break;
                                case "6":
                                    // Within key "6", only Polizist_51 sets the police flag; every
                                    // other status that the helper maps to "6" sets the soldier
                                    // flag.
                                    if (_vp1.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51)
                                    {
                                        BeamterPolizist = 1;
                                    }
                                    else
                                    {
                                        BeamterSoldat = 1;
                                    }
                                    break;
                                case "7":
                                    Praktikant = 1;
                                    break;
                                case "8":
                                    Wehrdienst = 1;
                                    break;
                                case "9":
                                    // Key "9" splits three ways: SelbststaendigGRVPflichtig_53
                                    // sets the GRV flag, SelbststaendigVersorgungswerk_54 sets the
                                    // Versorgungswerk flag, and any other status mapped to "9"
                                    // sets the plain Selbststaendig flag.
                                    if (_vp1.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53)
                                        SelbstständigGRV = 1;
                                    else if (_vp1.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54)
                                        SelbstständigVersorgungswerk = 1;
                                    else Selbstständig = 1;
                                    break;
                                case "10":
                                    Freiberufler = 1;
                                    break;
                                case "11":
                                    FreierMitarbeiter = 1;
                                    break;
                                case "12":
                                    // Key "12" sets StudentLehramt only for Lehramtsstudent_55 and
                                    // Student for every other status mapped to "12".
                                    if (_vp1.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Lehramtsstudent_55)
                                        StudentLehramt = 1;
                                    else
                                        Student = 1;
                                    break;
                                case "13":
                                    Auszubildender = 1;
                                    break;
                                case "14":
                                    Arbeitsloser = 1;
                                    break;
                                case "15":
                                    // This refinement compares against a member of
                                    // BT_EnumStellungImBerufBasis, while the others use
                                    // BT_EnumStellungImBerufErweitert. Only a status equal to
                                    // HausfrauMann_08 sets Hausfrau; every other status mapped to
                                    // "15" sets SonstigerKeinErwerb.
                                    if (_vp1.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.HausfrauMann_08)
                                        Hausfrau = 1;
                                    else
                                        SonstigerKeinErwerb = 1;
                                    break;
                            }

                            // All twenty unsuffixed names are emitted in this fixed order whatever
                            // the key, with exactly one set to 1 when a case matched. Example: key
                            // "9" with SelbststaendigVersorgungswerk_54 yields
                            // KBerufstandSelbstaendigerVersorgungswerk = 1 and the other nineteen
                            // at 0.
                            varListe.Add(new BT_DruckVarWert("KBerufstandAngestellter", Angestellter) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandAngestellterOED", AngestelltOED) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandArbeiter", Arbeiter) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamter", Beamter) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamtenanwaerter", Beamtenanwärter) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamterPolizist", BeamterPolizist) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamterSoldat", BeamterSoldat) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandPraktikant", Praktikant) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandWehrdienst", Wehrdienst) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendiger", Selbstständig) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendigerGRV", SelbstständigGRV) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendigerVersorgungswerk", SelbstständigVersorgungswerk) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandFreiberufler", Freiberufler) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandFreierMitarbeiter", FreierMitarbeiter) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandStudent", Student) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandStudentLehramt", StudentLehramt) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandAuszubildender", Auszubildender) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandArbeitsloser", Arbeitsloser) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSonstigeKeinErwerb", SonstigerKeinErwerb) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSonstigeHausfrau", Hausfrau) { Checkbox = true });
                        }
                        else
                        {
                            // Missing first-person data: all twenty names are emitted at 0.
                            // FormularfeldBleiben is the inverse of the inherited _antragCloud
                            // flag, and every entry shares one FeldName. Example: suffix "_X"
                            // gives KTaetigkeitsmerkmalBerufstand_X for all twenty. The grouping
                            // holds only while every line here uses the same FeldName.
                            varListe.Add(new BT_DruckVarWert("KBerufstandAngestellter", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandAngestellterOED", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandArbeiter", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamter", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamtenanwaerter", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamterPolizist", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamterSoldat", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandPraktikant", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandWehrdienst", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendiger", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendigerGRV", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendigerVersorgungswerk", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandFreiberufler", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandFreierMitarbeiter", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandStudent", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandStudentLehramt", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandAuszubildender", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandArbeitsloser", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSonstigeKeinErwerb", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSonstigeHausfrau", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand" + _feldergaenzung });
                        }

                        // The second person is evaluated independently of the first, so one
                        // person's data can be present while the other's is missing. The reset is
                        // required because the locals still hold the first person's result.
                        // Without it, a first person with key "4" and a second with key "3" would
                        // print both KBerufstandBeamter2 and KBerufstandArbeiter2 as 1.
                        if (_vp2 != null && _vp2.Berufstaetigkeit != null && _vp2.Berufstaetigkeit.StellungImBeruf != null)
                        {
                            Angestellter = 0; AngestelltOED = 0; Arbeiter = 0; Beamter = 0; Beamtenanwärter = 0; BeamterPolizist = 0; BeamterSoldat = 0;
                            Praktikant = 0; Wehrdienst = 0; Selbstständig = 0; SelbstständigGRV = 0; SelbstständigVersorgungswerk = 0;
                            Freiberufler = 0; FreierMitarbeiter = 0; Student = 0; StudentLehramt = 0; Auszubildender = 0; Arbeitsloser = 0;
                            SonstigerKeinErwerb = 0; Hausfrau = 0;

                            // The same helper and the same key table are used as for the first
                            // person. Any change to the key cases must be made in both switches,
                            // or the two persons' columns will diverge.
                            string SIBSchluessel = LiefereStellungImBerufAlsSchluessel(_vp2);

                            switch (SIBSchluessel)
                            {
                                case "1":
                                    Angestellter = 1;
                                    break;
                                case "2":
                                    AngestelltOED = 1;
                                    break;
                                case "3":
                                    Arbeiter = 1;
                                    break;
                                case "4":
                                    Beamter = 1;
                                    break;
                                case "5":
                                    Beamtenanwärter = 1;
                                    break;
                                case "6":
                                    // Every refinement in this switch reads _vp2's own
                                    // StellungImBeruf, not _vp1's. When copying code between the
                                    // two switches, the person reference must be changed in each
                                    // of the four refining cases.
                                    if (_vp2.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51)
                                    {
                                        BeamterPolizist = 1;
                                    }
                                    else
                                    {
                                        BeamterSoldat = 1;
                                    }
                                    break;
                                case "7":
                                    Praktikant = 1;
                                    break;
                                case "8":
                                    Wehrdienst = 1;
                                    break;
                                case "9":
                                    if (_vp2.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53)
                                        SelbstständigGRV = 1;
                                    else if (_vp2.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54)
                                        SelbstständigVersorgungswerk = 1;
                                    else Selbstständig = 1;
                                    break;
                                case "10":
                                    Freiberufler = 1;
                                    break;
                                case "11":
                                    FreierMitarbeiter = 1;
                                    break;
                                case "12":
                                    if (_vp2.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Lehramtsstudent_55)
                                        StudentLehramt = 1;
                                    else
                                        Student = 1;
                                    break;
                                case "13":
                                    Auszubildender = 1;
                                    break;
                                case "14":
                                    Arbeitsloser = 1;
                                    break;
                                case "15":
                                    if (_vp2.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.HausfrauMann_08)
                                        Hausfrau = 1;
                                    else
                                        SonstigerKeinErwerb = 1;
                                    break;
                            }

                            // The second person's names are the first person's names with a
                            // trailing "2". They are emitted in every variant, including the
                            // _r1-only family, so block a always carries forty Berufstand entries.
                            varListe.Add(new BT_DruckVarWert("KBerufstandAngestellter2", Angestellter) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandAngestellterOED2", AngestelltOED) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandArbeiter2", Arbeiter) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamter2", Beamter) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamtenanwaerter2", Beamtenanwärter) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamterPolizist2", BeamterPolizist) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamterSoldat2", BeamterSoldat) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandPraktikant2", Praktikant) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandWehrdienst2", Wehrdienst) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendiger2", Selbstständig) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendigerGRV2", SelbstständigGRV) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendigerVersorgungswerk2", SelbstständigVersorgungswerk) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandFreiberufler2", Freiberufler) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandFreierMitarbeiter2", FreierMitarbeiter) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandStudent2", Student) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandStudentLehramt2", StudentLehramt) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandAuszubildender2", Auszubildender) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandArbeitsloser2", Arbeitsloser) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSonstigeKeinErwerb2", SonstigerKeinErwerb) { Checkbox = true });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSonstigeHausfrau2", Hausfrau) { Checkbox = true });


                        }
                        else
                        {
                            // This branch also runs when _vp2 is null, which is the default. A
                            // single-person call therefore always adds these twenty zero entries
                            // under the shared name KTaetigkeitsmerkmalBerufstand2 plus
                            // _feldergaenzung, and they are kept as form fields whenever
                            // _antragCloud is false.
                            varListe.Add(new BT_DruckVarWert("KBerufstandAngestellter2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandAngestellterOED2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandArbeiter2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamter2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamtenanwaerter2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamterPolizist2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandBeamterSoldat2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandPraktikant2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandWehrdienst2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendiger2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendigerGRV2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSelbstaendigerVersorgungswerk2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandFreiberufler2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandFreierMitarbeiter2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandStudent2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandStudentLehramt2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandAuszubildender2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandArbeitsloser2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSonstigeKeinErwerb2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                            varListe.Add(new BT_DruckVarWert("KBerufstandSonstigeHausfrau2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBerufstand2" + _feldergaenzung });
                        }
                        // <<< Berufstand
                        druckInfZ17_1.VariablenListe = varListe;
                    }
                    #endregion
                    #region Ausbildung
                    // Ausbildung >>>
                    if (_r1 != null && _r2 != null)
                    {
                        // Block b uses variants 386, 416 or 381 with the same family test as block
                        // a. From here on, every block uses kleinerBlock spacing.
                        druckInfZ17_1_T = new BT_DruckInfo("0_C3.3b") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 386, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }
                    else if (_r2 != null)
                    {
                        druckInfZ17_1_T = new BT_DruckInfo("0_C3.4b") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 416, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }
                    else
                    {
                        druckInfZ17_1_T = new BT_DruckInfo("0_C3.2b") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 381, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }

                    // The footer is shared by reference with the other blocks. A later change to
                    // that one object would show on all five.
                    if (_druckInfFuss != null) { druckInfZ17_1_T.FussBaustein = _druckInfFuss; }

                    // Blocks b to e receive the table header when one is passed; block a does not.
                    if (_druckKopf != null) { druckInfZ17_1_T.TabellenKopf = _druckKopf; }

                    // A new list is needed here: block a still holds the previous list object, so
                    // clearing it instead of replacing it would wipe block a's variables, and the
                    // scoring codes would later be appended to the wrong content.
                    varListe = new List<BT_DruckVarWert>();

                    // Eight one-hot flags for the vocational-training block, reused for the second
                    // person after a reset.
                    int Meisterpruefung = 0, Techniker = 0, Fachwirt = 0, Kaufmaennisch = 0, Industriell = 0, Handwerk = 0,
                        SonstigeBerufsausbildung = 0, KeineAusbildung = 0;

                    // The data path needs Berufstaetigkeit.BeruflicheAusbildung to be non-null.
                    // Note that this reads Berufstaetigkeit, not the person's Ausbildung object
                    // that the degree block uses.
                    if (_vp1 != null && _vp1.Berufstaetigkeit != null && _vp1.Berufstaetigkeit.BeruflicheAusbildung != null)
                    {
                        // Meisterpruefung_01 and Techniker_01 share a suffix, but C# rejects
                        // duplicate case values, so they are distinct members and set different
                        // boxes. Any value without a case leaves all eight flags at 0 but still
                        // emits them without a kept form field.
                        switch (_vp1.Berufstaetigkeit.BeruflicheAusbildung)
                        {
                            case BT_ST_BeruflicheAusbildung.Meisterpruefung_01:
                                Meisterpruefung = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.Techniker_01:
                                Techniker = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.Fachwirt_02:
                                Fachwirt = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.KaufmaennischerBerufsabschluss_03:
                                Kaufmaennisch = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.IndustriellerBerufsabschluss_04:
                                Industriell = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.HandwerklicherBerufsabschluss_05:
                                Handwerk = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.SonstigerBerufsabschluss_06:
                                SonstigeBerufsausbildung = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.KeinBerufsabschluss_07:
                                KeineAusbildung = 1;
                                break;
                        }
                        // Eight unsuffixed variables in a fixed order, at most one of them 1.
                        // Example: HandwerklicherBerufsabschluss_05 yields KAusbildungHandwerk = 1
                        // and the other seven at 0.
                        varListe.Add(new BT_DruckVarWert("KAusbildungMeisterpruefung", Meisterpruefung) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungTechniker", Techniker) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungFachwirt", Fachwirt) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungKaufmaennisch", Kaufmaennisch) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungIndustriell", Industriell) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungHandwerk", Handwerk) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungSonstigeBerufsausbildung", SonstigeBerufsausbildung) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungKeineAusbildung", KeineAusbildung) { Checkbox = true });
                    }
                    else
                    {
                        // Missing first-person training data gives eight zero entries that share
                        // the FeldName KTaetigkeitsmerkmalAusbildung plus the suffix, kept as form
                        // fields unless _antragCloud is set.
                        varListe.Add(new BT_DruckVarWert("KAusbildungMeisterpruefung", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungTechniker", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungFachwirt", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungKaufmaennisch", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungIndustriell", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungHandwerk", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungSonstigeBerufsausbildung", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungKeineAusbildung", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung" + _feldergaenzung });

                    }

                    // The second person's training is checked independently; either person may
                    // fall into the missing-data branch on its own.
                    if (_vp2 != null && _vp2.Berufstaetigkeit != null && _vp2.Berufstaetigkeit.BeruflicheAusbildung != null)
                    {
                        // Clearing the flags here keeps the first person's training box from also
                        // showing as ticked in the second person's column.
                        Meisterpruefung = 0; Techniker = 0; Fachwirt = 0; Kaufmaennisch = 0; Industriell = 0; Handwerk = 0;
                        SonstigeBerufsausbildung = 0; KeineAusbildung = 0;

                        // Identical case table to the first person's switch; both must be changed
                        // together.
                        switch (_vp2.Berufstaetigkeit.BeruflicheAusbildung)
                        {
                            case BT_ST_BeruflicheAusbildung.Meisterpruefung_01:
                                Meisterpruefung = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.Techniker_01:
                                Techniker = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.Fachwirt_02:
                                Fachwirt = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.KaufmaennischerBerufsabschluss_03:
                                Kaufmaennisch = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.IndustriellerBerufsabschluss_04:
                                Industriell = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.HandwerklicherBerufsabschluss_05:
                                Handwerk = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.SonstigerBerufsabschluss_06:
                                SonstigeBerufsausbildung = 1;
                                break;
                            case BT_ST_BeruflicheAusbildung.KeinBerufsabschluss_07:
                                KeineAusbildung = 1;
                                break;
                        }
                        // The "2" variables follow the same order as the first person's, so block
                        // b ends up with sixteen entries in every path.
                        varListe.Add(new BT_DruckVarWert("KAusbildungMeisterpruefung2", Meisterpruefung) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungTechniker2", Techniker) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungFachwirt2", Fachwirt) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungKaufmaennisch2", Kaufmaennisch) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungIndustriell2", Industriell) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungHandwerk2", Handwerk) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungSonstigeBerufsausbildung2", SonstigeBerufsausbildung) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KAusbildungKeineAusbildung2", KeineAusbildung) { Checkbox = true });
                    }
                    else
                    {
                        // Reached whenever _vp2 is null, so single-person output always contains
                        // these eight kept-field entries under KTaetigkeitsmerkmalAusbildung2 plus
                        // the suffix.
                        varListe.Add(new BT_DruckVarWert("KAusbildungMeisterpruefung2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungTechniker2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungFachwirt2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungKaufmaennisch2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungIndustriell2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungHandwerk2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungSonstigeBerufsausbildung2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KAusbildungKeineAusbildung2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalAusbildung2" + _feldergaenzung });
                    }

                    // <<< Ausbildung
                    druckInfZ17_1_T.VariablenListe = varListe;

                    #endregion
                    #region Bildung
                    // Bildung >>>

                    if (_r1 != null && _r2 != null)
                    {
                        // Block c uses variants 387, 417 or 382.
                        druckInfZ17_2 = new BT_DruckInfo("0_C3.3c") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 387, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }
                    else if (_r2 != null)
                    {
                        druckInfZ17_2 = new BT_DruckInfo("0_C3.4c") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 417, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }
                    else
                    {
                        druckInfZ17_2 = new BT_DruckInfo("0_C3.2c") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 382, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }

                    if (_druckInfFuss != null) { druckInfZ17_2.FussBaustein = _druckInfFuss; }

                    if (_druckKopf != null) { druckInfZ17_2.TabellenKopf = _druckKopf; }

                    // Again a new list object, so that block b keeps its own sixteen entries.
                    varListe = new List<BT_DruckVarWert>();

                    // Twelve one-hot flags for the highest school or university degree.
                    int Examen = 0, Diplom = 0, DiplomFachhochschule = 0, MasterUni = 0, MasterFachhochschule = 0, BachelorUni = 0, BachelorFachhochschule = 0,
                        Abitur = 0, Fachabitur = 0, Realschule = 0, Hauptschule = 0, KeinAbschluss = 0;

                    // This block reads the person's Ausbildung.HoechsterAbschluss, a different
                    // sub-object than the Berufstaetigkeit used by the other four blocks. A person
                    // can therefore have degree data but no job data, and the reverse.
                    if (_vp1 != null && _vp1.Ausbildung != null && _vp1.Ausbildung.HoechsterAbschluss != null)
                    {
                        // Wert is cast to BT_STE_BildungsabschlussBasis and switched on. An enum
                        // cast accepts any number, so a value with no matching case ends with all
                        // twelve flags at 0 on the data path.
                        switch ((BT_STE_BildungsabschlussBasis)_vp1.Ausbildung.HoechsterAbschluss.Wert)
                        {
                            // Both doctorate members fall through to the same label and set the
                            // Examen flag; no separate box exists for them.
                            case BT_STE_BildungsabschlussBasis.PromotionNeu_12:
                            case BT_STE_BildungsabschlussBasis.Promotion_14:
                                Examen = 1;
                                break;
                            // Diplom_Uni_11 and DiplomFachhochschule_11 are distinct case values
                            // despite the shared suffix; they map to KBildungDiplom and
                            // KBildungDiplomFach respectively.
                            case BT_STE_BildungsabschlussBasis.Diplom_Uni_11:
                                Diplom = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.DiplomFachhochschule_11:
                                DiplomFachhochschule = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.MasterUni_09:
                                MasterUni = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.MasterFachhochschule_09:
                                MasterFachhochschule = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.BachelorNeu_BachelorOnly_07:
                                BachelorUni = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.BachelorFachhochschule_07:
                                BachelorFachhochschule = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.Abitur_06:
                                Abitur = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.Fachabitur_05:
                                Fachabitur = 1;
                                break;
                            // Hochschulreife_03 and MittlereReife_04 both set the Realschule flag,
                            // so either value prints KBildungRealschule = 1.
                            case BT_STE_BildungsabschlussBasis.Hochschulreife_03:
                            case BT_STE_BildungsabschlussBasis.MittlereReife_04:
                                Realschule = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.Hauptschulabschluss_02:
                                Hauptschule = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.KeinAbschluss_01:
                                KeinAbschluss = 1;
                                break;
                        }

                        // Twelve unsuffixed variables. Example: Fachabitur_05 yields only
                        // KBildungFachabitur = 1. The Fach names correspond to the Fachhochschule
                        // flags.
                        varListe.Add(new BT_DruckVarWert("KBildungExamen", Examen) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungDiplom", Diplom) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungDiplomFach", DiplomFachhochschule) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungMasterUni", MasterUni) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungMasterFach", MasterFachhochschule) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungBachelorUni", BachelorUni) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungBachelorFach", BachelorFachhochschule) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungAbitur", Abitur) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungFachabitur", Fachabitur) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungRealschule", Realschule) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungHauptschule", Hauptschule) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungKeinAbschluss", KeinAbschluss) { Checkbox = true });
                    }
                    else
                    {
                        // Missing degree data gives twelve zero entries under the shared FeldName
                        // KTaetigkeitsmerkmalBildung plus the suffix, kept as form fields unless
                        // _antragCloud is set.
                        varListe.Add(new BT_DruckVarWert("KBildungExamen", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungDiplom", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungDiplomFach", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungMasterUni", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungMasterFach", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungBachelorUni", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungBachelorFach", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungAbitur", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungFachabitur", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungRealschule", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungHauptschule", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungKeinAbschluss", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung" + _feldergaenzung });
                    }

                    // The second person's degree is taken from _vp2.Ausbildung, checked separately
                    // from the first person's.
                    if (_vp2 != null && _vp2.Ausbildung != null && _vp2.Ausbildung.HoechsterAbschluss != null)
                    {
                        // Resetting here prevents the first person's degree flag from carrying
                        // over into the "2" variables.
                        Examen = 0; Diplom = 0; DiplomFachhochschule = 0; MasterUni = 0; MasterFachhochschule = 0; BachelorUni = 0; BachelorFachhochschule = 0;
                        Abitur = 0; Fachabitur = 0; Realschule = 0; Hauptschule = 0; KeinAbschluss = 0;

                        // Same cast and case table as for the first person, including both grouped
                        // labels; the two switches must stay identical.
                        switch ((BT_STE_BildungsabschlussBasis)_vp2.Ausbildung.HoechsterAbschluss.Wert)
                        {
                            case BT_STE_BildungsabschlussBasis.PromotionNeu_12:
                            case BT_STE_BildungsabschlussBasis.Promotion_14:
                                Examen = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.Diplom_Uni_11:
                                Diplom = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.DiplomFachhochschule_11:
                                DiplomFachhochschule = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.MasterUni_09:
                                MasterUni = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.MasterFachhochschule_09:
                                MasterFachhochschule = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.BachelorNeu_BachelorOnly_07:
                                BachelorUni = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.BachelorFachhochschule_07:
                                BachelorFachhochschule = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.Abitur_06:
                                Abitur = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.Fachabitur_05:
                                Fachabitur = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.Hochschulreife_03:
                            case BT_STE_BildungsabschlussBasis.MittlereReife_04:
                                Realschule = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.Hauptschulabschluss_02:
                                Hauptschule = 1;
                                break;
                            case BT_STE_BildungsabschlussBasis.KeinAbschluss_01:
                                KeinAbschluss = 1;
                                break;
                        }

                        // With both persons present, block c carries twenty-four entries, twelve
                        // unsuffixed followed by twelve with "2".
                        varListe.Add(new BT_DruckVarWert("KBildungExamen2", Examen) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungDiplom2", Diplom) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungDiplomFach2", DiplomFachhochschule) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungMasterUni2", MasterUni) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungMasterFach2", MasterFachhochschule) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungBachelorUni2", BachelorUni) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungBachelorFach2", BachelorFachhochschule) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungAbitur2", Abitur) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungFachabitur2", Fachabitur) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungRealschule2", Realschule) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungHauptschule2", Hauptschule) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBildungKeinAbschluss2", KeinAbschluss) { Checkbox = true });
                    }
                    else
                    {
                        // Taken for a null _vp2, so single-person calls add twelve entries under
                        // KTaetigkeitsmerkmalBildung2 plus the suffix.
                        varListe.Add(new BT_DruckVarWert("KBildungExamen2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungDiplom2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungDiplomFach2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungMasterUni2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungMasterFach2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungBachelorUni2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungBachelorFach2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungAbitur2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungFachabitur2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungRealschule2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungHauptschule2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBildungKeinAbschluss2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBildung2" + _feldergaenzung });
                    }
                    // <<< Bildung
                    druckInfZ17_2.VariablenListe = varListe;

                    #endregion
                    #region Büro
                    // Büro >>>
                    if (_r1 != null && _r2 != null)
                    {
                        // Block d uses variants 388, 418 or 383.
                        druckInfZ17_3 = new BT_DruckInfo("0_C3.3d") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 388, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }
                    else if (_r2 != null)
                    {
                        druckInfZ17_3 = new BT_DruckInfo("0_C3.4d") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 418, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }
                    else
                    {
                        druckInfZ17_3 = new BT_DruckInfo("0_C3.2d") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 383, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }

                    if (_druckInfFuss != null) { druckInfZ17_3.FussBaustein = _druckInfFuss; }

                    if (_druckKopf != null) { druckInfZ17_3.TabellenKopf = _druckKopf; }

                    // New list, so that block c's twenty-four entries stay attached to
                    // druckInfZ17_2.
                    varListe = new List<BT_DruckVarWert>();

                    // Three one-hot flags for the share of office work.
                    int über80Prozent = 0, über40Prozent = 0, bis40Prozent = 0;

                    // The data path needs Berufstaetigkeit.Buerotaetigkeit to be non-null;
                    // otherwise three kept zero fields are emitted.
                    if (_vp1 != null && _vp1.Berufstaetigkeit != null && _vp1.Berufstaetigkeit.Buerotaetigkeit != null)
                    {
                        // Three known members. Any other value leaves all three boxes unticked
                        // without a kept form field.
                        switch (_vp1.Berufstaetigkeit.Buerotaetigkeit)
                        {
                            case BT_ST_Buerotaetigkeit.Ueber80Prozent_00:
                                über80Prozent = 1;
                                break;
                            case BT_ST_Buerotaetigkeit.Ueber40Prozent_01:
                                über40Prozent = 1;
                                break;
                            case BT_ST_Buerotaetigkeit.BisTO40Prozent_02:
                                bis40Prozent = 1;
                                break;
                        }

                        // Example: Ueber40Prozent_01 yields KBuerotaetigkeitUeber40 = 1 and the
                        // other two at 0.
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitUeber80", über80Prozent) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitUeber40", über40Prozent) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitBis40", bis40Prozent) { Checkbox = true });
                    }
                    else
                    {
                        // All three zero entries share KTaetigkeitsmerkmalBuero plus the suffix as
                        // their FeldName.
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitUeber80", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBuero" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitUeber40", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBuero" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitBis40", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBuero" + _feldergaenzung });
                    }

                    // The second person's office share is handled independently of the first
                    // person's.
                    if (_vp2 != null && _vp2.Berufstaetigkeit != null && _vp2.Berufstaetigkeit.Buerotaetigkeit != null)
                    {
                        // The reset keeps the first person's tick out of the second person's
                        // boxes.
                        über80Prozent = 0; über40Prozent = 0; bis40Prozent = 0;

                        switch (_vp2.Berufstaetigkeit.Buerotaetigkeit)
                        {
                            case BT_ST_Buerotaetigkeit.Ueber80Prozent_00:
                                über80Prozent = 1;
                                break;
                            case BT_ST_Buerotaetigkeit.Ueber40Prozent_01:
                                über40Prozent = 1;
                                break;
                            case BT_ST_Buerotaetigkeit.BisTO40Prozent_02:
                                bis40Prozent = 1;
                                break;
                        }

                        // The "2" suffix is appended directly to the name, giving for example
                        // KBuerotaetigkeitUeber802. Block d always ends with six entries.
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitUeber802", über80Prozent) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitUeber402", über40Prozent) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitBis402", bis40Prozent) { Checkbox = true });
                    }
                    else
                    {
                        // A null _vp2 leads here, adding three entries under
                        // KTaetigkeitsmerkmalBuero2 plus the suffix.
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitUeber802", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBuero2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitUeber402", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBuero2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KBuerotaetigkeitBis402", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalBuero2" + _feldergaenzung });
                    }
                    // < Bürotätigkeit
                    druckInfZ17_3.VariablenListe = varListe;

                    #endregion
                    #region Leitung
                    // Leitung >>>
                    if (_r1 != null && _r2 != null)
                    {
                        // Block e uses variants 389, 419 or 384, the last number in each family.
                        druckInfZ17_4 = new BT_DruckInfo("0_C3.3e") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 389, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }
                    else if (_r2 != null)
                    {
                        druckInfZ17_4 = new BT_DruckInfo("0_C3.4e") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 419, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }
                    else
                    {
                        druckInfZ17_4 = new BT_DruckInfo("0_C3.2e") { ElmevexName = "BT_Leben_G.elmevex", VariantenNrInReport = 384, Abstand = BT_BausteinAbstand.kleinerBlock };
                    }

                    if (_druckInfFuss != null) { druckInfZ17_4.FussBaustein = _druckInfFuss; }

                    if (_druckKopf != null) { druckInfZ17_4.TabellenKopf = _druckKopf; }

                    // A fresh list for block e; block d keeps its six entries.
                    varListe = new List<BT_DruckVarWert>();

                    // Six one-hot flags for management span. nie is declared last but emitted
                    // first, as KLeitungsfunktionKeine.
                    int maxMitarbeiterbis3 = 0, maxMitarbeiterbis9 = 0, maxMitarbeiterbis15 = 0, maxMitarbeiterbis30 = 0, maxMitarbeiterueber30 = 0, nie = 0;

                    // The data path needs Berufstaetigkeit.Leitungsfunktion to be non-null.
                    if (_vp1 != null && _vp1.Berufstaetigkeit != null && _vp1.Berufstaetigkeit.Leitungsfunktion != null)
                    {
                        // Each of the six known members sets one flag; Nie_05 sets the "none" box.
                        // An unlisted value leaves all six at 0 without a kept field.
                        switch (_vp1.Berufstaetigkeit.Leitungsfunktion)
                        {
                            case BT_ST_Leitungsfunktion.Nie_05:
                                nie = 1;
                                break;
                            case BT_ST_Leitungsfunktion.MaximalMitarbeiterBis3_00:
                                maxMitarbeiterbis3 = 1;
                                break;
                            case BT_ST_Leitungsfunktion.MaximalMitarbeiterBis9_01:
                                maxMitarbeiterbis9 = 1;
                                break;
                            case BT_ST_Leitungsfunktion.MaximalMitarbeiterBis15_02:
                                maxMitarbeiterbis15 = 1;
                                break;
                            case BT_ST_Leitungsfunktion.MaximalMitarbeiterBis30_03:
                                maxMitarbeiterbis30 = 1;
                                break;
                            case BT_ST_Leitungsfunktion.MaximalMitarbeiterUeber30_04:
                                maxMitarbeiterueber30 = 1;
                                break;
                        }

                        // The output order is none, then up to 3, 9, 15 and 30 employees, then
                        // over 30. Example: MaximalMitarbeiterBis15_02 yields only
                        // KLeitungsfunktionBis15Mitarbeiter = 1.
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionKeine", nie) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis3Mitarbeiter", maxMitarbeiterbis3) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis9Mitarbeiter", maxMitarbeiterbis9) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis15Mitarbeiter", maxMitarbeiterbis15) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis30Mitarbeiter", maxMitarbeiterbis30) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionUeber30Mitarbeiter", maxMitarbeiterueber30) { Checkbox = true });
                    }
                    else
                    {
                        // The six zero entries share KTaetigkeitsmerkmalLeitung plus the suffix
                        // and are kept as form fields unless _antragCloud is set.
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionKeine", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis3Mitarbeiter", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis9Mitarbeiter", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis15Mitarbeiter", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis30Mitarbeiter", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionUeber30Mitarbeiter", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung" + _feldergaenzung });
                    }

                    // The second person's management span is handled independently of the first
                    // person's.
                    if (_vp2 != null && _vp2.Berufstaetigkeit != null && _vp2.Berufstaetigkeit.Leitungsfunktion != null)
                    {
                        // The reset is required because the locals still hold the first person's
                        // tick.
                        maxMitarbeiterbis3 = 0; maxMitarbeiterbis9 = 0; maxMitarbeiterbis15 = 0; maxMitarbeiterbis30 = 0; maxMitarbeiterueber30 = 0; nie = 0;

                        switch (_vp2.Berufstaetigkeit.Leitungsfunktion)
                        {
                            case BT_ST_Leitungsfunktion.Nie_05:
                                nie = 1;
                                break;
                            case BT_ST_Leitungsfunktion.MaximalMitarbeiterBis3_00:
                                maxMitarbeiterbis3 = 1;
                                break;
                            case BT_ST_Leitungsfunktion.MaximalMitarbeiterBis9_01:
                                maxMitarbeiterbis9 = 1;
                                break;
                            case BT_ST_Leitungsfunktion.MaximalMitarbeiterBis15_02:
                                maxMitarbeiterbis15 = 1;
                                break;
                            case BT_ST_Leitungsfunktion.MaximalMitarbeiterBis30_03:
                                maxMitarbeiterbis30 = 1;
                                break;
                            case BT_ST_Leitungsfunktion.MaximalMitarbeiterUeber30_04:
                                maxMitarbeiterueber30 = 1;
                                break;
                        }

                        // The same six names with "2" appended; block e therefore always holds
                        // twelve entries.
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionKeine2", nie) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis3Mitarbeiter2", maxMitarbeiterbis3) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis9Mitarbeiter2", maxMitarbeiterbis9) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis15Mitarbeiter2", maxMitarbeiterbis15) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis30Mitarbeiter2", maxMitarbeiterbis30) { Checkbox = true });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionUeber30Mitarbeiter2", maxMitarbeiterueber30) { Checkbox = true });
                    }
                    else
                    {
                        // Reached for a null _vp2, adding six entries under
                        // KTaetigkeitsmerkmalLeitung2 plus the suffix.
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionKeine2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis3Mitarbeiter2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis9Mitarbeiter2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis15Mitarbeiter2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionBis30Mitarbeiter2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung2" + _feldergaenzung });
                        varListe.Add(new BT_DruckVarWert("KLeitungsfunktionUeber30Mitarbeiter2", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud, FeldName = "KTaetigkeitsmerkmalLeitung2" + _feldergaenzung });
                    }
                    #endregion Leitung
                    // This assignment must come before the five blocks are appended, or block e
                    // would carry no variables.
                    druckInfZ17_4.VariablenListe = varListe;

                    // <<< Leitung
                    druckInfZ17_1.VariablenListe.Add(new BT_DruckVarWert("Code", ScoringBUElem1));
                    // Both scoring codes go into druckInfZ17_1's list, the first list object
                    // created. They end up as its last two entries, after all forty Berufstand
                    // values, for forty-two entries in total.
                    druckInfZ17_1.VariablenListe.Add(new BT_DruckVarWert("Code2", ScoringBUElem2));
                    // The blocks are appended as a, b, c, d and e, after whatever entries
                    // m_variantenListe already held. Code that reads that list sees them in this
                    // order.
                    m_variantenListe.Add(druckInfZ17_1);
                    m_variantenListe.Add(druckInfZ17_1_T);
                    m_variantenListe.Add(druckInfZ17_2);
                    m_variantenListe.Add(druckInfZ17_3);
                    // This is the last of the five appends. A call that passes the gates always
                    // adds exactly these five entries, and one that fails a gate adds none.
                    m_variantenListe.Add(druckInfZ17_4);

                }
            }
        }
    }
}
