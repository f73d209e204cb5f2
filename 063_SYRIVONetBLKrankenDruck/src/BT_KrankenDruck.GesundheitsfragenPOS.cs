/*
 * Builds the ordered list of print blocks for the health-question section of one insured person.
 * It filters the question elements and feeds each one through ErzeugeGesundheitsfragenPOSAntworten
 * into an AntwortenPos collector. The collector's answer groups are then emitted under a header,
 * and so are its supplementary-info groups, with every group after the first carrying a repeated
 * table header for continuation sheets. The extra-sheets block depends on the instance flag
 * _blockBeiblätterGesetztJn, so only the first call that gets past the early return adds it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.KrankenDruck {
    public partial class BT_KrankenDruck : KrankenBasis.BT_KrankenBasis {
        private IEnumerable<DM.Druck.BT_DruckInfo> ErzeugeGesundheitsfragenPOS(
            DM.Bipro.Allgemein.BT_Fragenkomplex fragenKomplex,
            string vpNrText, string nameVP,
            bool? beiblätterJN) {
            var ret = new List<SYRIVO.Net.DM.Druck.BT_DruckInfo>();

            // wenn es keine Fragen gibt, also DruckrelevanteFrgen = Null, dann raus...
            if (fragenKomplex == null ||
                !fragenKomplex.Element.Any(e => e != null)) {
                // Returning here skips the extra-sheets block and leaves the flag unset, so a
                // later call with real elements still adds that block.
                return ret;
            }

            List<DM.Druck.BT_DruckVarWert> druckVarWerte;
            DM.Druck.BT_DruckInfo dI;

            // One dictionary is passed to every element's call in the loop below, so anything one
            // call stores in it is visible to the calls for later elements.
            var paramDirect = new Dictionary<string, string>();

            var pos = new AntwortenPos();

            // An element is skipped if it is null or has a technical info with ID "keinDruck" and
            // value "true"; both are exact string comparisons, so "True" does not skip it.
            foreach (var el in fragenKomplex.Element.Where(e => e != null &&
                                                                !e.TechnischeInfo.Any(
                                                                    t => t != null &&
                                                                         t.ID == "keinDruck" &&
                                                                         t.Wert == "true"))) {
                pos.AddAntwortenPos(ErzeugeGesundheitsfragenPOSAntworten(el, paramDirect, false, null));
            }


            // eigentliche Antworten?
            if (pos.Antworten.Count > 0) {
                druckVarWerte = new List<DM.Druck.BT_DruckVarWert> {
                    new DM.Druck.BT_DruckVarWert("Nr", vpNrText),
                    new DM.Druck.BT_DruckVarWert("Name", nameVP)
                };

                // The 6000 header with the person's number and name opens a group, and the first
                // answer group is attached to it below.
                dI = new DM.Druck.BT_DruckInfo("BT600T000",
                    druckVarWerte) {
                        VariantenNrInReport = 6000,
                        Abstand = DM.Druck.BT_BausteinAbstand.Kein
                    };

                dI.ErsterBausteinInGruppe = true;
                dI.AnGruppeAnhaengen = true;
                ret.Add(dI);

                // Only the first answer group follows this header directly. Its last block ends
                // the group and gets no spacing, so header and answers stay together.
                var antwort = pos.Antworten.First();
                antwort.ForEach(a => { a.AnGruppeAnhaengen = true; });
                var letzter = antwort.Last();
                letzter.Abstand = DM.Druck.BT_BausteinAbstand.Kein;
                letzter.LetzterBausteinInGruppe = true;

                ret.AddRange(antwort);

                // weitere -> als Folgeblatt gedruckt
                if (pos.Antworten.Count > 1) {
                    druckVarWerte = new List<DM.Druck.BT_DruckVarWert> {
                        new DM.Druck.BT_DruckVarWert("Nr", vpNrText),
                        new DM.Druck.BT_DruckVarWert("Name", nameVP)
                    };

                    // This one table-header object is shared by the last block of every later
                    // group, so each continuation sheet repeats the same heading.
                    var tabKopf =
                        new DM.Druck.BT_DruckInfo("BT600T001",
                            druckVarWerte) {
                                VariantenNrInReport = 6001,
                                Abstand = DM.Druck.BT_BausteinAbstand.Kein
                            };
                    foreach (var antwort1 in pos.Antworten.Skip(1)) {
                        antwort1.Last().TabellenKopf = tabKopf;
                        // A group with a single block gets only the table header and no
                        // group-start or group-end marks.
                        if (antwort1.Count > 1) {
                            antwort1.First().ErsterBausteinInGruppe = true;
                            antwort1.Last().LetzterBausteinInGruppe = true;
                            antwort1.ForEach(a => { a.AnGruppeAnhaengen = true; });
                        }
                        ret.AddRange(antwort1);
                    }
                }
            }


            // blockBeiblätter wird nur einmal pro dokument gedruckt
            if (!_blockBeiblätterGesetztJn) {
                // This block is placed after all answer blocks and before the supplementary
                // section, so the result order is answers, extra-sheets block, then supplementary
                // info.
                ret.Add(ErzeugeFrageZusätzlicheBlätter(vpNrText, nameVP, beiblätterJN));
                _blockBeiblätterGesetztJn = true;
            }

            // sektion Zusatzangaben: erzeuge
            if (pos.Zusatzangaben.Count > 0) {
                List<DM.Druck.BT_DruckInfo> druckInfoListe = null;

                // zwischen den einzelnen Zusatzfragen jeweils einen Trennstrich
                foreach (var druckInfoListeNeu in pos.Zusatzangaben) {
                    // beim ersten durchlauf nichts trennen
                    if (druckInfoListe != null) {
                        DM.Druck.BT_DruckInfo trenner;

                        // Each divider is appended to the end of the previous list, and its kind
                        // depends on the list that follows. For lists A, B and C, A gets a divider
                        // chosen by B and B one chosen by C: 6091 if that next list contains a
                        // 6061 block, otherwise 6090.
                        if (!druckInfoListeNeu.Any(g => g.VariantenNrInReport == 6061)) {
                            trenner = new DM.Druck.BT_DruckInfo("BT609T000") {
                                VariantenNrInReport = 6090,
                                Abstand = DM.Druck.BT_BausteinAbstand.Halb
                            };
                        } else {
                            trenner = new DM.Druck.BT_DruckInfo("BT609T001") {
                                VariantenNrInReport = 6091,
                                Abstand = DM.Druck.BT_BausteinAbstand.Halb
                            };
                        }

                        druckInfoListe.Add(trenner);
                    }
                    // On the first pass druckInfoListe is still null, so no divider is placed
                    // before the first list.
                    druckInfoListe = druckInfoListeNeu;
                }

                // als letztes noch ein eckiger Strich runter...
                pos.Zusatzangaben.Last().Add(new DM.Druck.BT_DruckInfo(
                    "BT609T000") {
                        VariantenNrInReport = 6090,
                        Abstand = DM.Druck.BT_BausteinAbstand.Halb
                    });


                // nun alles dieser Fragengruppe zuordnen...
                druckVarWerte = new List<DM.Druck.BT_DruckVarWert> {
                    new DM.Druck.BT_DruckVarWert("Nr", vpNrText),
                    new DM.Druck.BT_DruckVarWert("Name", nameVP)
                };

                // The 6200 header opens the supplementary section like the 6000 header does for
                // answers. Unlike the answer branch, the first list's last block keeps its own
                // spacing.
                dI = new DM.Druck.BT_DruckInfo("BT620T000", druckVarWerte) {
                    VariantenNrInReport = 6200,
                    Abstand = DM.Druck.BT_BausteinAbstand.Kein
                };
                dI.ErsterBausteinInGruppe = true;
                dI.AnGruppeAnhaengen = true;
                ret.Add(dI);

                pos.Zusatzangaben.First().ForEach(a => { a.AnGruppeAnhaengen = true; });
                var letzterInFolge = pos.Zusatzangaben.First().Last();
                letzterInFolge.LetzterBausteinInGruppe = true;

                ret.AddRange(pos.Zusatzangaben.First());

                // weitere -> als Folgeblatt gedruckt
                if (pos.Zusatzangaben.Count > 1) {
                    // tja, und die weiteren CAs kommen nun einzeln... dank VU-Vorgabe bekommen sie wohl eine Einzelüberschrift...
                    druckVarWerte = new List<DM.Druck.BT_DruckVarWert> {
                        new DM.Druck.BT_DruckVarWert("Nr", vpNrText),
                        new DM.Druck.BT_DruckVarWert("Name", nameVP)
                    };

                    var tabKopf =
                        new DM.Druck.BT_DruckInfo("BT620T001",
                            druckVarWerte) {
                                VariantenNrInReport = 6201,
                                Abstand = DM.Druck.BT_BausteinAbstand.Kein
                            };
                    // Every later list is handled like the later answer groups, using the 6201
                    // table header.
                    foreach (var folgeFrage in pos.Zusatzangaben.Skip(1)) {
                        folgeFrage.Last().TabellenKopf = tabKopf;
                        if (folgeFrage.Count > 1) {
                            folgeFrage.First().ErsterBausteinInGruppe = true;
                            folgeFrage.Last().LetzterBausteinInGruppe = true;
                            folgeFrage.ForEach(a => { a.AnGruppeAnhaengen = true; });
                        }

                        ret.AddRange(folgeFrage);
                    }
                }
            }

            // The list is empty when no element remains after filtering and the extra-sheets block
            // was already added by an earlier call.
            return ret;
        }
    }
}
