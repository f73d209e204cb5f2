/*
 * Carries the care-cost figures back to the caller. The numbers are plain settable properties. The
 * HTML bar chart in Tab is built from three per-level tables. AppSV first calls setTableData and
 * then fills the scalars. Tab may only be read after setTableData, because it indexes each array
 * at positions 0 to 2. Each level's bar stacks a blank top cell, a red gap cell and a green
 * statutory cell, with heights given as percentages of tableGesamt[2].
 */
namespace SYRIVO.Service.REST
{
    public class Pflegekosten_Return
    {
        /// <summary>
        /// These per-level arrays hold gap, total and statutory values at index 0 to 2. They are
        /// null until setTableData runs. AppSV fills the total as gap plus statutory for each
        /// level, which the percentage helpers rely on. They have no public property, so they reach
        /// callers only through Tab's markup.
        /// </summary>
        private double[] tableLuecke;
        private double[] tableGesamt;
        private double[] tableGesetzlich;

        /// <summary>
        /// The scalar values are copied from the calculation by AppSV. They play no part in
        /// building Tab.
        /// </summary>
        public double Beitrag { get; set; }
        public double BeitragPTF { get; set; }
        public double BeitragPTS { get; set; }
        public double BeitragNPV { get; set; }
        public int Leist1Max { get; set; }
        public int Leist2Max { get; set; }
        public int Leist3Max { get; set; }
        public int LeistHeim { get; set; }
        public int Luecke1 { get; set; }
        public int Luecke2 { get; set; }
        public int Luecke3 { get; set; }
        public int Heim1 { get; set; }
        public int Heim2 { get; set; }
        public int Heim3 { get; set; }
        public int Haus1 { get; set; }
        public int Haus2 { get; set; }
        public int Haus3 { get; set; }
        public int PTF1 { get; set; }
        public int PTF2 { get; set; }
        public int PTF3 { get; set; }
        public int PTS { get; set; }
        public int NPV { get; set; }

        /// <summary>
        /// Stores the array references themselves. Changing an array afterwards changes what Tab
        /// renders on its next read.
        /// </summary>
        public void setTableData(double[] luecke, double[] gesamt, double[] gesetzlich)
        {
            tableLuecke = luecke;
            tableGesamt = gesamt;
            tableGesetzlich = gesetzlich;
        }

        /// <summary>
        /// Gives the height of the empty space above bar s (1 to 3): the share by which its total
        /// falls short of the level-three total, plus 10 points of headroom. For example, totals
        /// 2000 and 3000 give (3000 − 2000) / 3000 × 100 + 10 ≈ 43.3 for s = 1, and exactly 10 for
        /// s = 3.
        /// </summary>
        private double upperPrc(int s)
        {
            // An s outside 1 to 3 indexes past the array and throws. A zero tableGesamt[2] makes
            // this double division yield NaN or Infinity rather than an exception.
            return (tableGesamt[2] - tableGesamt[s - 1]) / tableGesamt[2] * 100d + 10d;
        }

        /// <summary>
        /// Gives the height of the statutory segment on a 90-point scale, so that with the 10-point
        /// headroom the level-three bar fills 100%. Statutory 1600 against a level-three total of
        /// 3000 gives 1600 / 3000 × 90 = 48.
        /// </summary>
        private double midPrc(int s)
        {
            return tableGesetzlich[s - 1] / tableGesamt[2] * 90d;
        }

        /// <summary>
        /// Gives the height of the gap segment on the same 90-point scale. A gap of 1400 against
        /// 3000 gives 42, so for s = 3 the three cells sum to 10 + 42 + 48 = 100 when the total
        /// equals gap plus statutory.
        /// </summary>
        private double lowerPrc(int s)
        {
            return tableLuecke[s - 1] / tableGesamt[2] * 90d;
        }

        /// <summary>
        /// Tab is recomputed on every read, so the helper percentages and number formats reflect
        /// the current tables and culture at that moment.
        /// </summary>
        public string Tab
        {
            get
            {
                return "<table style=\"width:100%;font-family:'Trebuchet MS';font-size:1em;border-collapse:collapse\" >" +
                    "                <tr><td  colspan=\"3\"><font size=\"3\"><b>Durchschnittliche monatliche Pflegekosten im Heim</b></font></td></tr>" +
                    "                <tr><td height=\"5px\"></td></tr>" +
                    "\t            <tr>" +
                    "                    <td colspan=\"3\">" +
                    "                        <table style=\"font-family:'Trebuchet MS';font-size:0.85em\">" +
                    "\t\t\t\t            <tr>" +
                    "                                <td valign=\"top\" style = \"padding-top:3px\">\t\t\t\t\t\t\t\t\t\t\t\t" +
                    "\t\t\t\t\t\t            <table width = \"14\" height = \"14\" align = \"center\" bgcolor = \"#cc0033\">" +
                    "                                        <tbody><tr></tr></tbody>" +
                    "\t\t\t\t\t                </table>" +
                    "\t\t\t\t\t            </td>" +
                    "\t\t\t\t\t            <td><font size=\"3\">Ihre zu erwartende Versorgungslücke in EUR</font></td>" +
                    "\t\t\t\t            </tr>" +
                    "\t\t\t            </table>" +
                    "\t\t            </td>" +
                    "\t            </tr>\t" +
                    "\t            <tr>" +
                    "\t\t            <td colspan=\"3\">" +
                    "\t\t\t            <table style=\"font-family:'Trebuchet MS';font-size:12\">" +
                    "\t\t\t\t        <tr>" +
                    "\t\t\t\t\t        <td valign=\"top\" style = \"padding-top:3px\">" +
                    "\t\t\t\t\t\t        <table width = \"14\" height = \"14\" align = \"center\" bgcolor = \"#a0c8b9\">" +
                    "\t\t\t\t\t\t            <tbody><tr></tr></tbody>" +
                    "\t\t\t\t\t\t        </table>" +
                    "\t\t\t\t\t        </td>" +
                    "\t\t\t\t\t        <td><font size=\"3\">Das zahlt die gesetzliche Pflegeversicherung in EUR</font></td>" +
                    "\t\t\t\t        </tr>" +
                    "\t\t\t            </table>" +
                    "\t\t            </td>" +
                    "\t            </tr>" +
                    "        </table>" +
                    "    <table style=\"height:200pt;width:100%;font-family:'Trebuchet MS';font-size:12;border-collapse:collapse\" >" +
                    "    <tr><td height=\"10px\"></td></tr>" +
                    "    <tr style=\"width:100%;background:#cce5ff;border-collapse:collapse\"><td height=\"15px\" colspan=\"3\"></td></tr>" +
                    "    <tr style=\"width:100%;background:#cce5ff\"> " +
                    "    <!--StufeI -->" +
                    "        <td style=\"width:33%;height:100%\">" +
                    "            <table style=\"height:100%;width:100%;font-family:'Trebuchet MS';font-size:12; border:3px solid #cce5ff;text-shadow:0 0 0\" cellspacing=\"0\" cellpadding=\"0\">" +
                    "                <tr> " +
                    "                    <td style=\"height:" + upperPrc(1).ToString("##") + "%;width:100%\">" +
                    "                        <div style=\"height:100%;position: relative\">" +
                    "                            <span style=\"position: absolute; bottom: 0pt\"><b>Gesamt " + tableGesamt[0].ToString("#,###") + "</b></span>" +
                    "                        </div>" +
                    "                    </td>" +
                    "                </tr>" +
                    "                <tr>" +
                    "                    <td style=\" height:" + lowerPrc(1).ToString("##") + "%;width:100%\">" +
                    "                        <div style=\"background:#cc0033;height:100%;position: relative\">" +
                    "                            <span style=\"color:#fff;position: absolute; bottom: 0pt\">&nbsp;Lücke " + tableLuecke[0].ToString("#,##0") + "</span>" +
                    "                        </div>" +
                    "                    </td>" +
                    "                </tr>" +
                    "                <tr>" +
                    "                    <td style=\"height:" + midPrc(1).ToString("##") + "%;width:100%\">" +
                    "                        <div style=\"background:#a0c8b9;height:100%\">" +
                    "                            <label style=\"vertical-align:bottom\">&nbsp;" + tableGesetzlich[0].ToString("#,##0") + "</label>" +
                    "                        </div>" +
                    "                    </td>" +
                    "                </tr>" +
                    "            </table>" +
                    "        </td>" +
                    "    <!--StufeII -->" +
                    "        <td style=\"width:33%;height:100%\">" +
                    "            <table style=\"height:100%;width:100%;font-family:'Trebuchet MS';font-size:12; border:3px solid #cce5ff;text-shadow:0 0 0\" cellspacing=\"0\" cellpadding=\"0\">" +
                    "                <tr>" +
                    "                    <td style=\"height:" + upperPrc(2).ToString("##") + "%;width:100%\">" +
                    "                        <div style=\"height:100%;position: relative\">" +
                    "                            <span style=\"position: absolute; bottom: 0pt\"><b>Gesamt " + tableGesamt[1].ToString("#,###") + "</b></span>" +
                    "                        </div>" +
                    "                    </td>" +
                    "                </tr>" +
                    "                <tr>" +
                    "                    <td style=\"height:" + lowerPrc(2).ToString("##") + "%;width:100%\">" +
                    "                        <div style=\"background:#cc0033;height:100%;position: relative\">" +
                    "                            <span style=\"color:#fff;position: absolute; bottom: 0pt\">&nbsp;Lücke " + tableLuecke[1].ToString("#,##0") + "</span>" +
                    "                        </div>" +
                    "                    </td>" +
                    "                </tr>" +
                    "                <tr>" +
                    "                    <td style=\"height:" + midPrc(2).ToString("##") + "%;width:100%\">" +
                    "                        <div style=\"background:#a0c8b9;height:100%\">" +
                    "                            <label style=\"vertical-align:bottom\">&nbsp;" + tableGesetzlich[1].ToString("#,##0") + "</label>" +
                    "                        </div>" +
                    "                    </td>" +
                    "                </tr>" +
                    "            </table>" +
                    "        </td>" +
                    "    <!--StufeIII -->" +
                    "        <td style=\"width:33%;height:100%\">" +
                    "            <table style=\"height:100%;width:100%;font-family:'Trebuchet MS';font-size:12; border:3px solid #cce5ff;text-shadow:0 0 0\" cellspacing=\"0\" cellpadding=\"0\">" +
                    "                <tr>" +
                    "                    <td style=\"height:" + upperPrc(3).ToString("##") + "%;width:100%\">" +
                    "                        <div style=\"height:100%;position: relative\">" +
                    "                            <span style=\"position: absolute; bottom: 0pt\"><b>Gesamt " + tableGesamt[2].ToString("#,###") + "</b></span>" +
                    "                        </div>" +
                    "                    </td>" +
                    "                </tr>" +
                    "                <tr>" +
                    "                    <td style=\"height:" + lowerPrc(3).ToString("##") + "%;width:100%\">" +
                    "                        <div style=\"background:#cc0033;height:100%;position: relative\">" +
                    "                            <span style=\"color:#fff;position: absolute; bottom: 0pt\">&nbsp;Lücke " + tableLuecke[2].ToString("#,##0") + "</span>" +
                    "                        </div>" +
                    "                    </td>" +
                    "                </tr>" +
                    "                <tr>" +
                    "                    <td style=\"height:" + midPrc(3).ToString("##") + "%;width:100%\">" +
                    "                        <div style=\"background:#a0c8b9;height:100%\">" +
                    "                            <label style=\"vertical-align:bottom\">&nbsp;" + tableGesetzlich[2].ToString("#,##0") + "</label>" +
                    "                        </div>" +
                    "                    </td>" +
                    "                </tr>" +
                    "            </table>" +
                    "        </td>" +
                    "    </tr>" +
                    "    <tr>" +
                    "        <table style=\"width:100%;font-family:'Trebuchet MS';font-size:12;border-collapse:collapse;background-color:#cce5ff;text-shadow:0 0 0\">" +
                    "            <tr>" +
                    "                <td style=\"width:33%;text-align:left;padding-left:5px\"><b>Pflegestufe I</b></td>" +
                    "                <td style=\"width:33%;text-align:left;padding-left:5px\"><b>Pflegestufe II</b></td>" +
                    "                <td style=\"width:33%;text-align:left;padding-left:5px\"><b>Pflegestufe III</b></td>" +
                    "            </tr>" +
                    "        </table>" +
                    "    </tr>" +
                    "    <tr>" +
                    "        <td colspan=\"3\">" +
                    "            <div style=\"font-family:'Trebuchet MS';font-size:12;text-shadow:0 0 0\">" +
                    "                Quelle: Musterhaus Vorsorge GmbH und Statistisches Bundesamt Pflegestatistik 12.2009, Stand: 06.2013" +
                    "            </div>" +
                    "        </td>" +
                    "    </tr>" +
                    "</table>";
            }
            // Accepts and discards any assigned value. Serializers that only include read-write
            // properties still emit Tab.
            set
            {
            }
        }
    }
}
