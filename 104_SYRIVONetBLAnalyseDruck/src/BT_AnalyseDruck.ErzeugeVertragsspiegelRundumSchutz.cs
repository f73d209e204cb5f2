/*
 * Turns contract data, given as one list of strings per contract, into print blocks for six
 * summary tables. Each table has its own method, block name and report variant number from 300 to
 * 305. Every method returns an empty list for null or empty input; otherwise it builds one shared
 * header block and then one row block per input list, mapping columns by position to named print
 * variables and using an empty string for any column the list lacks. The ref flag ueberschriftJn
 * is read only for the first row and is cleared after every row, so a caller that threads one
 * variable through several of these methods keeps the heading only in the first table that has
 * rows.
 */
#region

using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Druck;

#endregion

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        #region Methods

        /// <summary>
        /// Builds the "Sp_RS_K" rows (variant 300). Column 2 becomes "Summe" and is appended last,
        /// after the other seven variables. Each entry must be a non-null list, because item.Count
        /// is read without a check.
        /// </summary>
        private static IEnumerable<BT_DruckInfo> erzeugeVertragsspiegelRundumSchutzKFZ(
            IEnumerable<List<string>> listeRDaten, ref bool ueberschriftJn)
        {
            // Stays empty, and is returned as an empty list, when there is no input.
            var retval = new List<BT_DruckInfo>();
            // On null or empty input the loop never runs, so ueberschriftJn keeps the caller's
            // value for the next table.
            if (listeRDaten != null && listeRDaten.Any())
            {
                // Row position. Index 0 decides spacing and heading handling; any later index
                // links the row to the shared header.
                var i = 0;
                // Built before the loop, while i is still 0, so its Abstand always evaluates to
                // Standard.
                var ueberscript =
                    new BT_DruckInfoErweitert("Sp_RS_K")
                    {
                        VariantenNrInReport = 300,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                        ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration
                    };
                // This call is made once on the header. Every follow-up row then references this
                // same instance, so later changes to it show up under all of them.
                ueberscript.AddDeleteZeile(2, 1);
                foreach (var item in
                    listeRDaten) 
                {
                    // Spacing per row: with three input lists the rows get Standard, KeinAbstand
                    // and KeinAbstand.
                    var erg1 = new BT_DruckInfoErweitert("Sp_RS_K")
                               {
                                   VariantenNrInReport = 300,
                                   ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration,
                                   Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                               };
                    // Column 2 is deliberately skipped here and handled below. Example: ["A", "B"]
                    // gives Was "A", Traeger "B", and empty values for Selbst, ZW, Beitrag, Beginn
                    // and Ablauf.
                    var variabel = new List<BT_DruckVarWert>
                                   {
                                       (item.Count > 0)
                                           ? new BT_DruckVarWert("Was", item[0])
                                           : new BT_DruckVarWert("Was", ""),
                                       (item.Count > 1)
                                           ? new BT_DruckVarWert("Traeger", item[1])
                                           : new BT_DruckVarWert("Traeger", ""),
                                       (item.Count > 3)
                                           ? new BT_DruckVarWert("Selbst", item[3])
                                           : new BT_DruckVarWert("Selbst", ""),
                                       (item.Count > 4)
                                           ? new BT_DruckVarWert("ZW", item[4])
                                           : new BT_DruckVarWert("ZW", ""),
                                       (item.Count > 5)
                                           ? new BT_DruckVarWert("Beitrag", item[5])
                                           : new BT_DruckVarWert("Beitrag", ""),
                                       (item.Count > 6)
                                           ? new BT_DruckVarWert("Beginn", item[6])
                                           : new BT_DruckVarWert("Beginn", ""),
                                       (item.Count > 7) ? new BT_DruckVarWert("Ablauf", item[7]) : new BT_DruckVarWert("Ablauf", "")
                                   };
                    // Column 2 is present only when the list has at least three entries; otherwise
                    // "Summe" is empty.
                    if (item.Count > 2)
                    {
                        // Any text containing "-1", such as "-1" or "-1,00", prints as
                        // "unbegrenzt". A null column 2 skips this test, and null is passed on
                        // unchanged as the value.
                        if (item[2] != null && item[2].Contains("-1"))
                        {
                            variabel.Add(new BT_DruckVarWert("Summe", "unbegrenzt"));
                        }
                        else
                        {
                            variabel.Add(new BT_DruckVarWert("Summe", item[2]));
                        }
                    }
                    else
                    {
                        variabel.Add(new BT_DruckVarWert("Summe", ""));
                    }

                    // Replaces the row's variable list with the freshly built one instead of
                    // appending to it.
                    erg1.VariablenListe = variabel;
                    // Follow-up rows get AddDeleteZeile(0, 2) and point to the shared header
                    // block.
                    if (i > 0)
                    {
                        erg1.AddDeleteZeile(0, 2);
                        erg1.TabellenKopf = ueberscript;
                    }
                    else
                    {
                        // The first row gets AddDeleteZeile(0, 1) only when the caller's flag is
                        // already false. With a true flag it keeps its default lines.
                        if (ueberschriftJn == false)
                        {
                            erg1.AddDeleteZeile(0, 1);
                        }
                    }
                    retval.Add(erg1);
                    i++;
                    // Cleared after every row, not only the first, so the caller sees false after
                    // any non-empty table.
                    ueberschriftJn = false;
                }
            }
            return retval;
        }

        
        /// <summary>
        /// Builds the "Sp_RS_U" rows (variant 301). There is no special column here: the nine
        /// columns map in order to Traeger, GSumme, HSumme, Rente, ZW, Beitrag, Beginn, Ablauf and
        /// Wer.
        /// </summary>
        private static IEnumerable<BT_DruckInfo> erzeugeVertragsspiegelRundumSchutzUnfall(
            IEnumerable<List<string>> listeUDaten, ref bool ueberschriftJn)
        {
            var retval = new List<BT_DruckInfo>();
            // Null or empty input returns an empty list and leaves ueberschriftJn untouched.
            if (listeUDaten != null && listeUDaten.Any())
            {
                var i = 0;
                // i is 0 at this point, so the header's spacing is always Standard.
                var ueberscript =
                    new BT_DruckInfoErweitert("Sp_RS_U")
                    {
                        VariantenNrInReport = 301,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                        ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration
                    };
                // Applied once to the shared header before any row is created.
                ueberscript.AddDeleteZeile(2, 1);
                foreach (var item in
                    listeUDaten) 
                {
                    // The first row gets Standard spacing; every later one gets KeinAbstand.
                    var erg1 = new BT_DruckInfoErweitert("Sp_RS_U")
                               {
                                   VariantenNrInReport = 301,
                                   ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration,
                                   Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                               };
                    // Variables are appended to the row's existing VariablenListe rather than
                    // replacing it. A list with five entries fills Traeger through ZW and leaves
                    // Beitrag, Beginn, Ablauf and Wer empty.
                    erg1.VariablenListe.Add((item.Count > 0) ? new BT_DruckVarWert("Traeger", item[0]) : new BT_DruckVarWert("Traeger", ""));
                    erg1.VariablenListe.Add((item.Count > 1) ? new BT_DruckVarWert("GSumme", item[1]) : new BT_DruckVarWert("GSumme", ""));
                    erg1.VariablenListe.Add((item.Count > 2) ? new BT_DruckVarWert("HSumme", item[2]) : new BT_DruckVarWert("HSumme", ""));
                    erg1.VariablenListe.Add((item.Count > 3) ? new BT_DruckVarWert("Rente", item[3]) : new BT_DruckVarWert("Rente", ""));
                    erg1.VariablenListe.Add((item.Count > 4)
                                                ? new BT_DruckVarWert("ZW", item[4])
                                                : new BT_DruckVarWert("ZW", ""));
                    erg1.VariablenListe.Add((item.Count > 5) ? new BT_DruckVarWert("Beitrag", item[5]) : new BT_DruckVarWert("Beitrag", ""));
                    erg1.VariablenListe.Add((item.Count > 6) ? new BT_DruckVarWert("Beginn", item[6]) : new BT_DruckVarWert("Beginn", ""));
                    erg1.VariablenListe.Add((item.Count > 7) ? new BT_DruckVarWert("Ablauf", item[7]) : new BT_DruckVarWert("Ablauf", ""));
                    erg1.VariablenListe.Add((item.Count > 8) ? new BT_DruckVarWert("Wer", item[8]) : new BT_DruckVarWert("Wer", ""));

                    // Rows after the first get the same AddDeleteZeile(0, 2) and shared-header
                    // link as in the other tables.
                    if (i > 0)
                    {
                        erg1.AddDeleteZeile(0, 2);
                        erg1.TabellenKopf = ueberscript;
                    }
                    else
                    {
                        // The first row is changed only when the incoming flag is false.
                        if (ueberschriftJn == false)
                        {
                            erg1.AddDeleteZeile(0, 1);
                        }
                    }
                    retval.Add(erg1);
                    i++;
                    // After the first row the caller's flag is false, whatever it was on entry.
                    ueberschriftJn = false;
                }
            }
            return retval;
        }

        
        /// <summary>
        /// Builds the "Sp_RS_R" rows (variant 302). Column 0 is "Wer", column 8 is "Art", and
        /// column 2 becomes "VSumme", added after all other variables.
        /// </summary>
        private static IEnumerable<BT_DruckInfo> erzeugeVertragsspiegelRundumSchutzRechtsschutz(
            IEnumerable<List<string>> listeRDaten, ref bool ueberschriftJn)
        {
            var retval = new List<BT_DruckInfo>();
            // Returns an empty list without touching ueberschriftJn when there is nothing to
            // print.
            if (listeRDaten != null && listeRDaten.Any())
            {
                var i = 0;
                // The header is created with i still 0, so it always gets Standard spacing.
                var ueberscript =
                    new BT_DruckInfoErweitert("Sp_RS_R")
                    {
                        VariantenNrInReport = 302,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                        ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration
                    };
                // This call is made once; all follow-up rows share this header object.
                ueberscript.AddDeleteZeile(2, 1);
                foreach (var item in
                    listeRDaten) 
                {
                    // Only the first row keeps Standard spacing.
                    var erg1 = new BT_DruckInfoErweitert("Sp_RS_R")
                               {
                                   VariantenNrInReport = 302,
                                   ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration,
                                   Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                               };
                    // Columns are read by fixed position. Index 2 is skipped here because it feeds
                    // "VSumme" further down.
                    erg1.VariablenListe.Add((item.Count > 0)
                                                ? new BT_DruckVarWert("Wer", item[0])
                                                : new BT_DruckVarWert("Wer", ""));
                    erg1.VariablenListe.Add((item.Count > 1) ? new BT_DruckVarWert("Traeger", item[1]) : new BT_DruckVarWert("Traeger", ""));
                    erg1.VariablenListe.Add((item.Count > 3) ? new BT_DruckVarWert("Selbst", item[3]) : new BT_DruckVarWert("Selbst", ""));
                    erg1.VariablenListe.Add((item.Count > 4)
                                                ? new BT_DruckVarWert("ZW", item[4])
                                                : new BT_DruckVarWert("ZW", ""));
                    erg1.VariablenListe.Add((item.Count > 5) ? new BT_DruckVarWert("Beitrag", item[5]) : new BT_DruckVarWert("Beitrag", ""));
                    erg1.VariablenListe.Add((item.Count > 6) ? new BT_DruckVarWert("Beginn", item[6]) : new BT_DruckVarWert("Beginn", ""));
                    erg1.VariablenListe.Add((item.Count > 7) ? new BT_DruckVarWert("Ablauf", item[7]) : new BT_DruckVarWert("Ablauf", ""));
                    erg1.VariablenListe.Add((item.Count > 8) ? new BT_DruckVarWert("Art", item[8]) : new BT_DruckVarWert("Art", ""));
                    // Fewer than three columns leaves "VSumme" empty.
                    if (item.Count > 2)
                    {
                        // A column 2 containing "-1" prints "unbegrenzt". A null column 2 is
                        // passed on as null.
                        if (item[2] != null && item[2].Contains("-1"))
                        {
                            erg1.VariablenListe.Add(new BT_DruckVarWert("VSumme", "unbegrenzt"));
                        }
                        else
                        {
                            erg1.VariablenListe.Add(new BT_DruckVarWert("VSumme", item[2]));
                        }
                    }
                    else
                    {
                        erg1.VariablenListe.Add(new BT_DruckVarWert("VSumme",""));
                    }
                    // Follow-up rows: AddDeleteZeile(0, 2), with the shared header as
                    // TabellenKopf.
                    if (i > 0)
                    {
                        erg1.AddDeleteZeile(0, 2);
                        erg1.TabellenKopf = ueberscript;
                    }
                    else
                    {
                        // Only the first row reads the flag.
                        if (ueberschriftJn == false)
                        {
                            erg1.AddDeleteZeile(0, 1);
                        }
                    }
                    retval.Add(erg1);
                    i++;
                    // Cleared on every pass, so any later table called with the same variable
                    // starts without its heading.
                    ueberschriftJn = false;
                }
            }
            return retval;
        }

        
        /// <summary>
        /// Builds the "Sp_E_Ris" rows (variant 303). The mapping is the same as in the "Sp_RS_K"
        /// method, including column 2 becoming "Summe" with "unbegrenzt" for "-1".
        /// </summary>
        private static IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelExistenzsicherheitRisikoSparte(
            IEnumerable<List<string>> listeEDaten, ref bool ueberschriftJn)
        {
            var retval = new List<BT_DruckInfo>();
            // Empty or null input gives an empty result and leaves the flag as it was.
            if (listeEDaten != null && listeEDaten.Any())
            {
                var i = 0;
                // i is 0 here, so the header's Abstand is always Standard.
                var ueberscript =
                    new BT_DruckInfoErweitert("Sp_E_Ris")
                    {
                        VariantenNrInReport = 303,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                        ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration
                    };
                // Applied once; every row after the first links to this header instance.
                ueberscript.AddDeleteZeile(2, 1);
                foreach (var item in
                    listeEDaten) 
                {
                    // Example spacing for two rows: Standard, then KeinAbstand.
                    var erg1 = new BT_DruckInfoErweitert("Sp_E_Ris")
                               {
                                   VariantenNrInReport = 303,
                                   ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration,
                                   Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                               };
                    // Index 2 is left out of this list. Example: ["A", "B", "-1", "C"] gives Was
                    // "A", Traeger "B", Selbst "C", empty ZW through Ablauf, and "Summe"
                    // "unbegrenzt".
                    var variabel = new List<BT_DruckVarWert>
                                   {
                                       (item.Count > 0)
                                           ? new BT_DruckVarWert("Was", item[0])
                                           : new BT_DruckVarWert("Was", ""),
                                       (item.Count > 1)
                                           ? new BT_DruckVarWert("Traeger", item[1])
                                           : new BT_DruckVarWert("Traeger", ""),
                                       (item.Count > 3)
                                           ? new BT_DruckVarWert("Selbst", item[3])
                                           : new BT_DruckVarWert("Selbst", ""),
                                       (item.Count > 4)
                                           ? new BT_DruckVarWert("ZW", item[4])
                                           : new BT_DruckVarWert("ZW", ""),
                                       (item.Count > 5)
                                           ? new BT_DruckVarWert("Beitrag", item[5])
                                           : new BT_DruckVarWert("Beitrag", ""),
                                       (item.Count > 6)
                                           ? new BT_DruckVarWert("Beginn", item[6])
                                           : new BT_DruckVarWert("Beginn", ""),
                                       (item.Count > 7) ? new BT_DruckVarWert("Ablauf", item[7]) : new BT_DruckVarWert("Ablauf", "")
                                   };
                    // "Summe" ends up as the last variable in the row.
                    if (item.Count > 2)
                    {
                        if (item[2] != null && item[2].Contains("-1"))
                        {
                            variabel.Add(new BT_DruckVarWert("Summe", "unbegrenzt"));
                        }
                        else
                        {
                            variabel.Add(new BT_DruckVarWert("Summe", item[2]));
                        }
                    }
                    else
                    {
                        variabel.Add(new BT_DruckVarWert("Summe", ""));
                    }

                    // The list built above replaces the row's VariablenListe as a whole.
                    erg1.VariablenListe = variabel;
                    // Later rows carry the shared header and AddDeleteZeile(0, 2).
                    if (i > 0)
                    {
                        erg1.AddDeleteZeile(0, 2);
                        erg1.TabellenKopf = ueberscript;
                    }
                    else
                    {
                        // The first row depends on the flag passed in.
                        if (ueberschriftJn == false)
                        {
                            erg1.AddDeleteZeile(0, 1);
                        }
                    }
                    retval.Add(erg1);
                    i++;
                    // The flag is false once any row has been produced.
                    ueberschriftJn = false;
                }
            }
            return retval;
        }

        
        /// <summary>
        /// Builds the "Sp_E_KTG" rows. All nine columns map straight through in order: Was,
        /// Traeger, Umfang, Woche, ZW, Beitrag, Beginn, Ablauf and Wer.
        /// </summary>
        private static IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelExistenzsicherheitKTG(
            IEnumerable<List<string>> listeEDaten, ref bool ueberschriftJn)
        {
            var retval = new List<BT_DruckInfo>();
            // For no input the result is empty and ueberschriftJn is not changed.
            if (listeEDaten != null && listeEDaten.Any())
            {
                var i = 0;
                // Shared header for follow-up rows, with variant number 304. It uses the same
                // block name, "Sp_E_KTG", as the rows.
                var ueberscript =
                    new BT_DruckInfoErweitert("Sp_E_KTG")
                    {
                        VariantenNrInReport = 304,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                        ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration
                    };
                // Called once, before the loop, on the shared header.
                ueberscript.AddDeleteZeile(2, 1);
                foreach (var item in
                    listeEDaten) 
                {
                    // Spacing depends only on the row position i.
                    var erg1 = new BT_DruckInfoErweitert("Sp_E_KTG")
                               {
                                   VariantenNrInReport = 304,
                                   ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration,
                                   Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                               };
                    // A missing column yields an empty string. A list with two entries fills Was
                    // and Traeger and leaves the other seven empty.
                    erg1.VariablenListe.Add((item.Count > 0) ? new BT_DruckVarWert("Was", item[0]) : new BT_DruckVarWert("Was", ""));
                    erg1.VariablenListe.Add((item.Count > 1)
                                                ? new BT_DruckVarWert("Traeger", item[1])
                                                : new BT_DruckVarWert("Traeger", ""));
                    erg1.VariablenListe.Add((item.Count > 2)
                                                ? new BT_DruckVarWert("Umfang", item[2])
                                                : new BT_DruckVarWert("Umfang", ""));
                    erg1.VariablenListe.Add((item.Count > 3)
                                                ? new BT_DruckVarWert("Woche", item[3])
                                                : new BT_DruckVarWert("Woche", ""));
                    erg1.VariablenListe.Add((item.Count > 4)
                                                ? new BT_DruckVarWert("ZW", item[4])
                                                : new BT_DruckVarWert("ZW", ""));
                    erg1.VariablenListe.Add((item.Count > 5)
                                                ? new BT_DruckVarWert("Beitrag", item[5])
                                                : new BT_DruckVarWert("Beitrag", ""));
                    erg1.VariablenListe.Add((item.Count > 6)
                                                ? new BT_DruckVarWert("Beginn", item[6])
                                                : new BT_DruckVarWert("Beginn", ""));
                    erg1.VariablenListe.Add((item.Count > 7) ? new BT_DruckVarWert("Ablauf", item[7]) : new BT_DruckVarWert("Ablauf", ""));
                    erg1.VariablenListe.Add((item.Count > 8) ? new BT_DruckVarWert("Wer", item[8]) : new BT_DruckVarWert("Wer", ""));

                    // Rows after the first are linked to the shared header.
                    if (i > 0)
                    {
                        erg1.AddDeleteZeile(0, 2);
                        erg1.TabellenKopf = ueberscript;
                    }
                    else
                    {
                        // The first row reads the incoming flag.
                        if (ueberschriftJn == false)
                        {
                            erg1.AddDeleteZeile(0, 1);
                        }
                    }
                    retval.Add(erg1);
                    i++;
                    // Cleared after each row so that the heading does not reappear in later
                    // tables.
                    ueberschriftJn = false;
                }
            }
            return retval;
        }

        
        /// <summary>
        /// Builds the "Sp_E_BU" rows (variant 305). The nine columns map in order to Was, Traeger,
        /// MtlRente, LeistungEinmalig, ZW, Beitrag, Beginn, Ablauf and Wer, with no value
        /// rewriting.
        /// </summary>
        private static IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelExistenzsicherheitBU(
            IEnumerable<List<string>> lDaten, ref bool ueberschriftJn)
        {
            var retval = new List<BT_DruckInfo>();
            // Null or empty lDaten returns an empty list and leaves the flag unchanged.
            if (lDaten != null && lDaten.Any())
            {
                var i = 0;
                // Created while i is 0, so its spacing is Standard.
                var ueberscript =
                    new BT_DruckInfoErweitert("Sp_E_BU")
                    {
                        VariantenNrInReport = 305,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                        ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration
                    };
                // One call on the shared header, made before any row exists.
                ueberscript.AddDeleteZeile(2, 1);
                foreach (var item in
                    lDaten) 
                {
                    // The first row gets Standard spacing; each later row gets KeinAbstand.
                    var erg1 = new BT_DruckInfoErweitert("Sp_E_BU")
                               {
                                   VariantenNrInReport = 305,
                                   ZusatzInfo = BT_BausteinZusatzInfo.MitNumeration,
                                   Abstand = (i == 0) ? BT_BausteinAbstand.Standard : BT_BausteinAbstand.KeinAbstand,
                               };
                    // Each variable is appended in column order. Entries beyond index 8 are
                    // ignored.
                    erg1.VariablenListe.Add((item.Count > 0) ? new BT_DruckVarWert("Was", item[0]) : new BT_DruckVarWert("Was", ""));
                    erg1.VariablenListe.Add((item.Count > 1)
                                                ? new BT_DruckVarWert("Traeger", item[1])
                                                : new BT_DruckVarWert("Traeger", ""));
                    erg1.VariablenListe.Add((item.Count > 2)
                                                ? new BT_DruckVarWert("MtlRente", item[2])
                                                : new BT_DruckVarWert("MtlRente", ""));
                    erg1.VariablenListe.Add((item.Count > 3)
                                                ? new BT_DruckVarWert("LeistungEinmalig", item[3])
                                                : new BT_DruckVarWert("LeistungEinmalig", ""));
                    erg1.VariablenListe.Add((item.Count > 4)
                                                ? new BT_DruckVarWert("ZW", item[4])
                                                : new BT_DruckVarWert("ZW", ""));
                    erg1.VariablenListe.Add((item.Count > 5)
                                                ? new BT_DruckVarWert("Beitrag", item[5])
                                                : new BT_DruckVarWert("Beitrag", ""));
                    erg1.VariablenListe.Add((item.Count > 6)
                                                ? new BT_DruckVarWert("Beginn", item[6])
                                                : new BT_DruckVarWert("Beginn", ""));
                    erg1.VariablenListe.Add((item.Count > 7) ? new BT_DruckVarWert("Ablauf", item[7]) : new BT_DruckVarWert("Ablauf", ""));
                    erg1.VariablenListe.Add((item.Count > 8) ? new BT_DruckVarWert("Wer", item[8]) : new BT_DruckVarWert("Wer", ""));

                    // Follow-up rows get AddDeleteZeile(0, 2) and TabellenKopf pointing to the one
                    // header instance.
                    if (i > 0)
                    {
                        erg1.AddDeleteZeile(0, 2);
                        erg1.TabellenKopf = ueberscript;
                    }
                    else
                    {
                        // Only on the first row, and only when the incoming flag is false.
                        if (ueberschriftJn == false)
                        {
                            erg1.AddDeleteZeile(0, 1);
                        }
                    }
                    retval.Add(erg1);
                    i++;
                    // Sets the caller's flag to false after the row, so a following table starts
                    // without the heading.
                    ueberschriftJn = false;
                }
            }
            return retval;
        }

        #endregion
    }
}
