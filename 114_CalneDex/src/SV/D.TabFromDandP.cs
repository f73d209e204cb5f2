/*
 * Builds the ordered list of tab names for the code b, in one of two naming styles chosen by EFI.
 * When st carries a workflow, its steps alone give the list and the method returns early.
 * Otherwise each if block in turn compares b with a fixed code. The single matching block builds a
 * literal array, and most blocks then pass it through DoKundenErgTabs, which resolves or strips
 * the %PH1%/%PH2% placeholders depending on st.paras["Darstellung"], and through doTabRights with
 * the value from getRechte. A code that matches no block returns null.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Service;
using static SYRIVO.Service.ConfigCollection;
using CalneDex.SV.h;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using BT_WorkFlowSchritt = SYRIVO.Net.BL.Basis.BT_Enumerationen.BT_WorkFlowSchritt;
using CalneDex.CYVELIA;

namespace CalneDex.SV
{
    public partial class D: ID
    {
        /// <summary>
        /// Returns the tab names for code b, or null when b matches no known code and no workflow
        /// applies. With EFI true the EFI spelling of a name is used, otherwise the display text.
        /// With noOBL true the workflow is read only when st.HasOBL is set.
        /// </summary>
        public static string[] TabFromDandP_i(string b, Store st, Boolean EFI = true, Boolean noOBL = false)
        {

            // Stays null unless the workflow branch or one of the code blocks below assigns it.
            string[] d = null;

            /* zuerst wird geschaut ob der Benutzer an einen WorkFlow gebunden ist */
            if (!String.IsNullOrWhiteSpace(b) && st != null && (!noOBL || st.HasOBL) && st.OBL != null)
            {
                // The workflow is fetched first and st.releaseOBL is called straight away, before
                // the list is used. A null or empty workflow skips the branch, so releaseOBL is
                // then called a second time at the st?.releaseOBL() line below.
                List<WorkFlowSchrittDaten> WorkFlow = st.OBL.GetWorkFlow();
                st.releaseOBL();
                if (WorkFlow != null && WorkFlow.Count > 0)
                {
                    var Data = "";
                    // Joins every step as "DisplayName:EfiName;" with null parts turned into empty
                    // text, only for the debug log. Steps ("Start","S1") and (null,"S2") give
                    // "Start:S1;:S2;".
                    WorkFlow.ForEach(x=> { Data += (x.DisplayName ?? "") + ":" + (x.EfiName ?? "") + ";"; });

                    hlp.LOG(new Tuple<int, string, string, Log_severity>(4371, "D.TabFromDandP_i", "GetWorkFlow:" + Data, Log_severity.debug), st.sID.ToString());
                    // In EFI mode the two result step kinds become the placeholders %PH1%
                    // (RechenErgebnisSeite) and %PH2% (PruefungErgebnisSeite), and every other
                    // step gives its EfiName. DisplayName is taken as it is, without the null
                    // guard used in the log text.
                    if(EFI)
                      d = WorkFlow.Select(x => x.WorkFlowSchritt == BT_WorkFlowSchritt.RechenErgebnisSeite ? "%PH1%": x.WorkFlowSchritt == BT_WorkFlowSchritt.PruefungErgebnisSeite ? "%PH2%": x.EfiName).ToArray();
                    else
                        d = WorkFlow.Select(x =>  x.DisplayName  ).ToArray();
                    // Returning here skips DoKundenErgTabs and doTabRights, so workflow
                    // placeholders reach the caller unresolved.
                    return d;
                }
            }
            // Releases OBL on every path that did not return from the workflow branch. The
            // null-conditional call covers st being null.
            st?.releaseOBL();
            /* End WorkFlow Code */


            var rechte = getRechte(st);

            // The blocks are separate ifs, not else-ifs, but all their codes differ, so at most
            // one block assigns d. KP is resolved only by DoKundenErgTabs and does not go through
            // doTabRights.
            if (b == "KP") { d = new[] {
            "Angebot", "%PH1%"};
                d = DoKundenErgTabs(st, EFI, d);
            }

            // Codes from here on mostly repeat one pattern: a literal array, then DoKundenErgTabs,
            // then doTabRights, in that order. The placeholders are therefore settled before
            // doTabRights sees the names.
            if (b == "KA") { d = new[] {
            EFI ? "AngebotAngebotPlus" : "AngebotPlus", "%PH1%", "Ausgabe", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "AK") { d = new[] {
            EFI ? "Angebot" : "Angaben zur Beitragsberechnung",
            "%PH1%",
            EFI ? "Antrag" : "Persönliche Angaben", EFI ? "Abschluss" : "Prüfen und Senden"};
                // Passes an override, so in "Voll" display without EFI %PH1% reads "Ihr
                // Versicherungsschutz" instead of the default "Ergebnis des Angebots". SP does the
                // same.
                d = DoKundenErgTabs(st, EFI, d, new KeyValuePair<string, string>("%PH1%", "Ihr Versicherungsschutz"));
                d = doTabRights(rechte, d);
            }
            if (b == "SP") { d = new[] {
            EFI ? "Angebot" : "Angaben zur Beitragsberechnung",
            "%PH1%",
            EFI ? "Antrag" : "Persönliche Angaben", EFI ? "Abschluss" : "Prüfen und Senden"};
                d = DoKundenErgTabs(st, EFI, d, new KeyValuePair<string, string>("%PH1%", "Ihr Versicherungsschutz"));
                d = doTabRights(rechte, d);
            }
            // "%Angebot%" does not start with "%PH", so DoKundenErgTabs leaves it in place in both
            // display modes.
            if (b == "BU") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "GU") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "DD") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "PO") { d = new[] {
            EFI ? "Gesundheit" : "Prüfung", "%PH2%",
          "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "PR") { d = new[] {
            "Allgemein", "Kundenprofil", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);

                // fremde Schnittstelle
                if (st != null && st.aD != null)
                {
                    // The looked-up value removes "Kundenprofil" only when it is a boxed bool
                    // equal to false. Null, true or any non-bool result keeps the tab.
                    object o = helper.w(st.aD, "nld_varx1.GruppeProgrammeinstellungen.RisikoUndFondsfinderVoreinstellung");
                    if (o is Boolean?)
                    {
                        if ((o as Boolean?).HasValue)
                        {
                            if (!((o as Boolean?).Value))
                            {
                                d = d.Where(x => x != "Kundenprofil").ToArray();
                            }
                        }
                    }
                }
                else
                {   // BT
                    // Without st or st.aD the "Kundenprofil" tab is always removed.
                    d = d.Where(x => x != "Kundenprofil").ToArray();
                }
            }
            // AB skips both helpers and returns its single entry as it stands.
            if (b == "AB") { d = new string[] { "Abschluss" }; }
            if (b == "RK" ||
                b == "RI") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "PF") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);

                // fremde Schnittstelle
                if (st != null && st.aD != null)
                {
                    // Same pattern as the PR block, with a different setting path. A boxed false
                    // removes any "Kompakt" and "Rechner" entries, and other results keep the list
                    // unchanged.
                    object o = helper.w(st.aD, "nld_varx1.GruppeProgrammeinstellungen.KompaktBerechnungJN");
                    if (o is Boolean?)
                    {
                        if ((o as Boolean?).HasValue)
                        {
                            if (!((o as Boolean?).Value))
                            {
                                d = new List<string>(d).Where(x => x != "Kompakt" && x != "Rechner").ToArray();
                            }
                        }
                    }
                }
                else
                {   // BT
                    // Without st or st.aD, "Kompakt" and "Rechner" are always filtered out.
                    d = new List<string>(d).Where(x => x != "Kompakt" && x != "Rechner").ToArray();
                }
            }

            // ZR and BA share the PR list and the same "Kundenprofil" rule.
            if (b == "ZR" || b == "BA") { d = new[] {
            "Allgemein", "Kundenprofil", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);

                // fremde Schnittstelle
                if (st != null && st.aD != null)
                {
                    object o = helper.w(st.aD, "nld_varx1.GruppeProgrammeinstellungen.RisikoUndFondsfinderVoreinstellung");
                    if (o is Boolean?)
                    {
                        if ((o as Boolean?).HasValue)
                        {
                            if (!((o as Boolean?).Value))
                            {
                                d = new List<string>(d).Where(x => x != "Kundenprofil").ToArray();
                            }
                        }
                    }
                }
                else
                {   // BT
                    d = new List<string>(d).Where(x => x != "Kundenprofil").ToArray();
                }
            }
            if (b == "KI") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "BV") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "KT") { d = new[] {
            "Allgemein", "AngebotAngebotPlus", "%PH1%", "Ausgabe", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }

            // VA keeps the placeholder handling but skips doTabRights.
            if (b == "VA") { d = new[] {
            EFI ? "Rechner" : "Kompakt", "%PH1%"};
                d = DoKundenErgTabs(st, EFI, d);
            }
            // VI, like PS below, returns a fixed one-entry array that goes through neither helper.
            if (b == "VI") { d = new[] {
                EFI ? "Beratung" : "VorsorgeInfo" };
            }
            if (b == "CA") { d = new[] {
            "Allgemein", "Personen", "Bedarf", EFI ? "AngebotAngebotPlus" : "AngebotPlus", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "CV") { d = new[] {
            "Allgemein", "Personen", "Bedarf", EFI ? "AngebotAngebotPlus" : "AngebotPlus", "%PH1%", "Ausgabe", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            // In EFI mode the sheet numbers are two-digit and unspaced, e.g. "Blatt04", and
            // otherwise "Blatt 4". There are twelve entries, and none is a placeholder, so only
            // doTabRights is applied.
            if (b == "AN") { d = new[] {
            EFI ?  "Einwilligungen": "Einwilligungen",
            EFI ?  "Blatt04" :"Blatt 4", EFI ?  "Blatt05" :"Blatt 5", EFI ?  "Blatt06" :"Blatt 6", EFI ?  "Blatt07" :"Blatt 7", EFI ?  "Blatt08" :"Blatt 8", EFI ?  "Blatt09" :"Blatt 9", EFI ?  "Blatt10" :"Blatt 10", EFI ?  "Blatt11" :"Blatt 11", EFI ?  "Blatt12" :"Blatt 12", EFI ?  "Blatt13" :"Blatt 13", "Abschluss" };
                d = doTabRights(rechte, d);
            }
            if (b == "AS") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "AngebotPlus", "%PH1%"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
         
            // LP differs from the non-EFI spelling only in "Realitaet" versus "Realität".
            if (b == "LP")
            {
                d = new string[] {
           "Startseite",
           "Situation",
            "Vorsorge",
            "Lebensplan",
            EFI ? "Realitaet" : "Realität",
            "Absicherung"
           };
                d = doTabRights(rechte, d);
            }

            if (b == "PS") { d = new[] {
                EFI ? "Beratung":"Tarifeingabe" };
            }
            if (b == "KV") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "KZ") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            // KS and HG share one single-entry list.
            if (b == "KS" || b == "HG") { d = new[] {
            "Gesundheit"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "KK") { d = new[] {
            "Allgemein", "Kompakt", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "KB") { d = new[] {
            "Allgemein", "Personen", EFI ? "AngebotAngebotPlus" : "AngebotPlus", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "BK") { d = new[] {
            "Allgemein", "Personen", EFI ? "AngebotAngebotPlus" : "AngebotPlus", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "KL") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "AngebotPlus", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }

            
            if (b == "KN") { d = new[] {
            "Produkt" };
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }

            if (b == "PB") { d = new[] {
            "Allgemein", "Kompakt", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }

            // Both EFI branches yield "Rechner", so EFI only matters here for placeholder
            // handling.
            if (b == "BD") { d = new[] {
            EFI ? "Rechner" : "Rechner", "%PH1%"};
                d = DoKundenErgTabs(st, EFI, d);
            }
            if (b == "XA") { d = new[] {
            "Allgemein", EFI ? "Analyse" : "Steuer/SV", EFI ? "Angebot" : "Versorgung", "%PH1%", "Angebot", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "XB") { d = new[] {
            "Allgemein", EFI ? "Rechner" : "Kompakt", EFI ? "Angebot" : "Versorgung", "%PH1%", EFI ? "Analyse" : "Steuer/SV", "Angebot", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "XC") { d = new[] {
            "Allgemein", EFI ? "Rechner" : "Kompakt", EFI ? "Angebot" : "Versorgung", "%PH1%", EFI ? "Analyse" : "Steuer/SV", "Angebot", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "XD") { d = new[] { "Allgemein", EFI ? "Rechner" : "Kompakt", EFI ? "Angebot" : "Versorgung", "%PH1%", EFI ? "Analyse" : "Steuer/SV", "Angebot", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            // XE, XF, FA, KR, WK, EF, GA and LS skip DoKundenErgTabs. None of their lists contains
            // a %PH entry.
            if (b == "XE") { d = new[] {
            "Allgemein", EFI ? "Personen" : "Versorgung", "Auswahl", "Angebot", EFI ? "AntragTaldaza" : "Antrag TALDAZA", EFI ? "AntragRaldator" : "Antrag RALDATOR", "Abschluss"};
                d = doTabRights(rechte, d);
            }
            if (b == "XF") { d = new[] {
            "Allgemein", EFI ? "Personen" : "Versorgung", "Auswahl", "Angebot", "Antrag", "Abschluss"};
                d = doTabRights(rechte, d);
            }

            if (b == "FA") { d = new[] {
            "Allgemein", EFI ? "AngebotAngebotPlus" : "%Angebot%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "Antrag", "Abschluss"};
                d = doTabRights(rechte, d);
            }

            if (b == "KR") { d = new[] {
            "Antrag" };
                d = doTabRights(rechte, d);
            }

            if (b == "CP") { d = new[] {
            "Allgemein", "Kompass", EFI ? "AngebotAngebotPlus" : "%Angebot%", "%PH1%", "Ausgabe", EFI ? "Gesundheit" : "Prüfung", "%PH2%", "Antrag", "Abschluss"};
                d = DoKundenErgTabs(st, EFI, d);
                d = doTabRights(rechte, d);
            }
            if (b == "WK") { d = new[] {
            "Allgemein", EFI ? "Produkt" : "Wertkonto", EFI ? "Analyse" : "Steuer/SV", "Angebot", EFI ? "Beratung" : "Beratungsbogen", "Antrag", "Abschluss"};
                d = doTabRights(rechte, d);
            }

            if (b == "EF") {
                d = new[] {
             "Angebot"
             };

                d = doTabRights(rechte, d);
            }

            if (b == "GA") {
                d = new[] {
            "Allgemein",  "Versorgung", "Ausgabe", "Abschluss"};
                d = doTabRights(rechte, d);
            }
            if (b == "LS") {
                d = new[] {
            "Allgemein",  "AngebotAngebotPlus", "Ausgabe", "Abschluss"};
                d = doTabRights(rechte, d);
            }
            
            // The last four codes each map to one fixed name and go through doTabRights only.
            if (b == "PD") { d = new[] { "Kundendaten" };  d = doTabRights(rechte, d); }
            if (b == "FD") { d = new[] { "Firmendaten" };  d = doTabRights(rechte, d); }
            if (b == "DE") { d = new[] { "Dummy" };        d = doTabRights(rechte, d); }
            if (b == "BE") { d = new[] { "Berechtigung" }; d = doTabRights(rechte, d); }

            // Null when b matched none of the codes above.
            return d;
        }

        /// <summary>
        /// Settles the %PH1%/%PH2% entries of dt. The "Voll" test is case-sensitive and needs st to
        /// be non-null. In "Voll" display with EFI true the placeholders stay as they are. With EFI
        /// false they become the value of the first txtReplace pair with the same key, or the
        /// default text. In any other display every entry starting with "%PH" is dropped. For
        /// example, KP with EFI false gives ["Angebot","Ergebnis des Angebots"] in "Voll" and
        /// ["Angebot"] otherwise.
        /// </summary>
        private static string[] DoKundenErgTabs(Store st, bool EFI, string[] dt, params KeyValuePair<string, string>[] txtReplace)
        {
            // A missing "Darstellung" key or a null st takes the stripping branch, not the
            // replacement branch.
            if (st != null && st.paras.ContainsKey("Darstellung") && st.paras["Darstellung"] == "Voll")
            {
                dt =
                    new List<string>(dt)
                    .Select(x => !EFI && x == "%PH1%"
                                 ? (!txtReplace.Any(y => y.Key == "%PH1%")
                                    ? "Ergebnis des Angebots"
                                    : txtReplace.First(y => y.Key == "%PH1%").Value)
                                 : !EFI && x == "%PH2%"
                                   ? (!txtReplace.Any(y => y.Key == "%PH2%")
                                      ? "Ergebnis der Prüfung"
                                      : txtReplace.First(y => y.Key == "%PH2%").Value)
                                   : x).ToArray();
            }
            else
            {
                // The prefix test removes every entry beginning with "%PH" in this branch, so
                // %PH1% and %PH2% go but "%Angebot%" stays.
                dt = new List<string>(dt).Where(x => !x.StartsWith("%PH")).ToArray();
            }

            // Returns a new array in either branch. The array passed in is not modified in place.
            return dt;
        }

    }
}
