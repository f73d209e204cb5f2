/*
 * Turns contract rows, each a list of strings, into print blocks for the contract summary tables
 * of the accident, health, provision, asset and other-insurance sections of an analysis printout.
 * The four instance methods fetch their rows for a partner from the VertragsSpiegel methods, while
 * the static accident method receives its rows ready-made. Each row becomes one
 * BT_DruckInfoErweitert whose named variables are filled from fixed column positions, and missing
 * columns print as empty text. The first row of a table gets the longer spacing, and each later
 * row calls AddDeleteZeile(0, 3) and points at one shared header block through TabellenKopf.
 * Output follows input order, and empty input yields an empty list.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Druck;

using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Bipro.Partner;
using System;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        /// <summary>
        /// Builds the accident table from rows supplied by the caller. Passing ueberschriftJn =
        /// false makes the first row call AddDeleteZeile(0, 1), a call the later rows do not make.
        /// A null or empty sequence returns an empty list.
        /// </summary>
        static IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelUnfallanalyse(IEnumerable<List<string>> listeUDaten, bool ueberschriftJn = true)
        {
            List<BT_DruckInfo> reVal = new List<BT_DruckInfo>();

            if (listeUDaten != null && listeUDaten.Any())
            {
                // cnt counts the rows already emitted and decides, for each row, between first-row
                // and follow-up handling.
                var cnt = 0;
                // Unlike the other tables, this header block is created before the loop, even when
                // only one row follows and it is never attached, and it carries no variables.
                // Because cnt is still 0 here, its spacing always evaluates to Laenger.
                BT_DruckInfoErweitert ueberschrift =
                    new BT_DruckInfoErweitert("Spiegel2")
                    {
                        VariantenNrInReport = 171,
                        Abstand = cnt == 0 ? BT_BausteinAbstand.Laenger : BT_BausteinAbstand.KeinAbstand,
                        ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile
                    };
                ueberschrift.AddDeleteZeile(3, 2);

                foreach (var item in listeUDaten)
                {
                    BT_DruckInfoErweitert info = new BT_DruckInfoErweitert("Spiegel2")
                    {
                        VariantenNrInReport = 171,
                        ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile,
                        Abstand = cnt == 0 ? BT_BausteinAbstand.Laenger : BT_BausteinAbstand.KeinAbstand
                    };
                    string Beitragspflichtig = string.Empty;

                    // Column 8 gets no variable of its own. When it is present and not blank, it
                    // goes into "Wer" after a line break, so "Wer" stays empty for rows of eight
                    // or fewer columns.
                    if (item.Count > 8 && !string.IsNullOrWhiteSpace(item[8]))
                    {
                        Beitragspflichtig = "\n" + item[8];
                    }

                    // Columns 0 to 7 map in order to Traeger, GSumme, HSumme, Rente, ZW, Beitrag,
                    // Beginn and Ablauf. Each Count check stops a short row from throwing and
                    // prints an empty value instead, so a row of three strings fills only Traeger,
                    // GSumme and HSumme.
                    var vars = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("Wer", Beitragspflichtig),
                        item.Count > 0 ? new BT_DruckVarWert("Traeger", item[0]):new BT_DruckVarWert("Traeger",""),
                        item.Count > 1 ? new BT_DruckVarWert("GSumme", item[1]):new BT_DruckVarWert("GSumme",""),
                        item.Count > 2 ? new BT_DruckVarWert("HSumme", item[2]):new BT_DruckVarWert("HSumme",""),
                        item.Count > 3 ? new BT_DruckVarWert("Rente", item[3]):new BT_DruckVarWert("Rente",""),
                        item.Count > 4 ? new BT_DruckVarWert("ZW", item[4]):new BT_DruckVarWert("ZW",""),
                        item.Count > 5 ? new BT_DruckVarWert("Beitrag", item[5]):new BT_DruckVarWert("Beitrag",""),
                        item.Count > 6 ? new BT_DruckVarWert("Beginn", item[6]):new BT_DruckVarWert("Beginn",""),
                        item.Count > 7 ? new BT_DruckVarWert("Ablauf", item[7]):new BT_DruckVarWert("Ablauf",""),
                    };
                    info.VariablenListe = vars;

                    // Rows after the first share the one header instance built above. The first
                    // row keeps the template's own heading lines unless ueberschriftJn asks to
                    // drop them.
                    if (cnt > 0)
                    {
                        info.AddDeleteZeile(0, 3);
                        info.TabellenKopf = ueberschrift;
                    }
                    else
                    {
                        if (!ueberschriftJn)
                        {
                            info.AddDeleteZeile(0, 1);
                        }
                    }

                    reVal.Add(info);
                    cnt++;
                }
            }


            return reVal;
        }

        /// <summary>
        /// Builds the health table for one partner with template Spiegel3, variant 172. Every row
        /// and the header carry the partner's name in "Wer".
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelGesundheitsanalyse(BT_Partner partner)
        {
            List<BT_DruckInfo> reVal = new List<BT_DruckInfo>();

            string name = string.Empty;
            // A null partner leaves the name empty, but the partner, null or not, is still handed
            // to VertragsSpiegelGesundheitsanalyse.
            if (partner != null)
            {
                name = partner.NamensString(true);
            }

            List<List<string>> liste = new List<List<string>>();
            liste.AddRange(this.VertragsSpiegelGesundheitsanalyse(partner));


            if (liste.Any())
            {
                // erst marks the first row. The header stays null until a second row exists, so a
                // single-row table never builds one.
                bool erst = true;
                BT_DruckInfoErweitert ueberschrift = null;
                foreach (var item in liste)
                {
                    // Runs only on the second row, when erst is already false and the header is
                    // still null. After that the header is non-null, so later rows reuse the same
                    // instance. With three rows, row 1 gets Laenger, row 2 builds the header and
                    // attaches it, and row 3 attaches that same header.
                    if (!erst && ueberschrift == null)
                    {
                        var vars = new List<BT_DruckVarWert>()
                        {
                            new BT_DruckVarWert("Wer", name),
                        };
                        ueberschrift = new BT_DruckInfoErweitert("Spiegel3", vars)
                        {
                            VariantenNrInReport = 172,
                            Abstand = BT_BausteinAbstand.Lang
                        };
                        ueberschrift.ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile;
                        ueberschrift.AddDeleteZeile(3, 2);

                    }

                    // Columns 0 to 5 map to Was, Traeger, Umfang, ZW, Rente and Beginn, and absent
                    // columns become empty strings.
                    var vars2 = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("Wer", name),
                        item.Count > 0 ? new BT_DruckVarWert("Was", item[0]):new BT_DruckVarWert("Was",""),
                        item.Count > 1 ? new BT_DruckVarWert("Traeger", item[1]):new BT_DruckVarWert("Traeger",""),
                        item.Count > 2 ? new BT_DruckVarWert("Umfang", item[2]):new BT_DruckVarWert("Umfang",""),
                        item.Count > 3 ? new BT_DruckVarWert("ZW", item[3]):new BT_DruckVarWert("ZW",""),
                        item.Count > 4 ? new BT_DruckVarWert("Rente", item[4]):new BT_DruckVarWert("Rente",""),
                        item.Count > 5 ? new BT_DruckVarWert("Beginn", item[5]):new BT_DruckVarWert("Beginn",""),
                    };

                    BT_DruckInfoErweitert dr = new BT_DruckInfoErweitert("Spiegel3", vars2) { VariantenNrInReport = 172 };

                    // The first row gets Laenger and no header reference. Later rows get Lang,
                    // LetzteZeile, AddDeleteZeile(0, 3) and the shared header.
                    if (erst)
                    {
                        dr.Abstand = BT_BausteinAbstand.Laenger;
                        erst = false;
                    }
                    else
                    {
                        dr.Abstand = BT_BausteinAbstand.Lang;
                        dr.ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile;
                        dr.AddDeleteZeile(0, 3);
                        dr.TabellenKopf = ueberschrift;
                    }

                    reVal.Add(dr);
                }
            }

            return reVal;
        }


        /// <summary>
        /// Builds two tables for one partner. Private provision and company pension rows are merged
        /// into one Spiegel1 table (variant 170), followed by a Spiegel7 table (variant 176) of
        /// child provision rows. The vars variable is reused for every block.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelVersorgungsanalyse(BT_Partner partner)
        {
            List<BT_DruckInfo> reVal = new List<BT_DruckInfo>();

            var vars = new List<BT_DruckVarWert>();
            string name = string.Empty;
            if (partner != null)
            {
                name = partner.NamensString(true);
            }

            // erst is declared outside both loops, so it spans them. Once any provision row has
            // been emitted it stays false, which changes how the child table starts.
            var erst = true;
            List<List<string>> liste = new List<List<string>>();
            // Private provision rows come first, then company pension rows, all in one table
            // sharing a single header.
            liste.AddRange(this.VertragsSpiegelPrivateVersorgung(partner));
            liste.AddRange(this.VertragsSpiegelBav(partner));

            if (liste.Any())
            {
                BT_DruckInfoErweitert ueberschrift = null;
                foreach (var item in liste)
                {
                    if (!erst && ueberschrift == null)
                    {
                        vars = new List<BT_DruckVarWert>()
                        {
                            new BT_DruckVarWert("Wer", name),
                        };
                        ueberschrift = new BT_DruckInfoErweitert("Spiegel1", vars)
                        {
                            VariantenNrInReport = 170,
                            Abstand = BT_BausteinAbstand.Lang
                        };
                        ueberschrift.ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile;
                        ueberschrift.AddDeleteZeile(3, 2);

                    }

                    // Columns 0 to 8 map to Was, Traeger, BU, Erleb, Tod, ZW, Beitrag, Beginn and
                    // Ablauf.
                    vars = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("Wer", name),
                        item.Count > 0 ? new BT_DruckVarWert("Was", item[0]):new BT_DruckVarWert("Was",""),
                        item.Count > 1 ? new BT_DruckVarWert("Traeger", item[1]):new BT_DruckVarWert("Traeger",""),
                        item.Count > 2 ? new BT_DruckVarWert("BU", item[2]):new BT_DruckVarWert("BU",""),
                        item.Count > 3 ? new BT_DruckVarWert("Erleb", item[3]):new BT_DruckVarWert("Erleb",""),
                        item.Count > 4 ? new BT_DruckVarWert("Tod", item[4]):new BT_DruckVarWert("Tod",""),
                        item.Count > 5 ? new BT_DruckVarWert("ZW", item[5]):new BT_DruckVarWert("ZW",""),
                        item.Count > 6 ? new BT_DruckVarWert("Beitrag", item[6]):new BT_DruckVarWert("Beitrag",""),
                        item.Count > 7 ? new BT_DruckVarWert("Beginn", item[7]):new BT_DruckVarWert("Beginn",""),
                        item.Count > 8 ? new BT_DruckVarWert("Ablauf", item[8]):new BT_DruckVarWert("Ablauf",""),
                    };

                    BT_DruckInfoErweitert dr = new BT_DruckInfoErweitert("Spiegel1", vars) { VariantenNrInReport = 170 };

                    if (erst)
                    {
                        dr.Abstand = BT_BausteinAbstand.Laenger;
                        erst = false;
                    }
                    else
                    {
                        dr.Abstand = BT_BausteinAbstand.Lang;
                        dr.ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile;
                        dr.AddDeleteZeile(0, 3);
                        dr.TabellenKopf = ueberschrift;
                    }

                    reVal.Add(dr);
                }
            }


            // Child rows are fetched whether or not the first table had any rows.
            var liste2 = this.VertragsSpiegelKinderVorsorge(partner);
            if (liste2.Any())
            {
                BT_DruckInfoErweitert ueberschrift = null;
                // first marks the first child row. It is tracked apart from erst because erst may
                // already be false from the provision table.
                bool first = true;
                foreach (var item in liste2)
                {
                    // If the provision table had rows, erst is already false, so the Spiegel7
                    // header is built on the first child row rather than the second.
                    if (!erst && ueberschrift == null)
                    {
                        vars = new List<BT_DruckVarWert>()
                        {
                            new BT_DruckVarWert("Wer", name),
                        };
                        ueberschrift = new BT_DruckInfoErweitert("Spiegel7", vars)
                        {
                            VariantenNrInReport = 176,
                            Abstand = BT_BausteinAbstand.Lang
                        };
                        ueberschrift.ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile;
                        ueberschrift.AddDeleteZeile(3, 2);

                    }

                    // Columns 0 to 8 map to Was, Gesell, Rente, Erleb, Tod, ZW, Beitrag, Beginn
                    // and Ablauf.
                    vars = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("Wer", name),
                        item.Count > 0 ? new BT_DruckVarWert("Was", item[0]):new BT_DruckVarWert("Was",""),
                        item.Count > 1 ? new BT_DruckVarWert("Gesell", item[1]):new BT_DruckVarWert("Gesell",""),
                        item.Count > 2 ? new BT_DruckVarWert("Rente", item[2]):new BT_DruckVarWert("Rente",""),
                        item.Count > 3 ? new BT_DruckVarWert("Erleb", item[3]):new BT_DruckVarWert("Erleb",""),
                        item.Count > 4 ? new BT_DruckVarWert("Tod", item[4]):new BT_DruckVarWert("Tod",""),
                        item.Count > 5 ? new BT_DruckVarWert("ZW", item[5]):new BT_DruckVarWert("ZW",""),
                        item.Count > 6 ? new BT_DruckVarWert("Beitrag", item[6]):new BT_DruckVarWert("Beitrag",""),
                        item.Count > 7 ? new BT_DruckVarWert("Beginn", item[7]):new BT_DruckVarWert("Beginn",""),
                        item.Count > 8 ? new BT_DruckVarWert("Ablauf", item[8]):new BT_DruckVarWert("Ablauf",""),
                    };

                    BT_DruckInfoErweitert dr = new BT_DruckInfoErweitert("Spiegel7", vars) { VariantenNrInReport = 176 };

                    // Three cases apply. If the child rows are the first rows of the whole method,
                    // the row gets Laenger and no header. The first child row after provision rows
                    // gets Laenger, AddDeleteZeile(0, 2) and the header. Any later child row gets
                    // Lang, AddDeleteZeile(0, 3) and the header. With two provision rows and two
                    // child rows: P1 gets Laenger, P2 builds the Spiegel1 header, C1 builds the
                    // Spiegel7 header and takes the middle case, and C2 takes the last case.
                    if (erst)
                    {
                        dr.Abstand = BT_BausteinAbstand.Laenger;
                        erst = false;
                        first = false;
                    }
                    else
                    {
                        if (first)
                        {
                            dr.Abstand = BT_BausteinAbstand.Laenger;
                            dr.ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile;
                            dr.AddDeleteZeile(0, 2);
                            dr.TabellenKopf = ueberschrift;
                            first = false;
                        }
                        else
                        {
                            dr.Abstand = BT_BausteinAbstand.Lang;
                            dr.ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile;
                            dr.AddDeleteZeile(0, 3);
                            dr.TabellenKopf = ueberschrift;
                        }
                    }

                    reVal.Add(dr);
                }
            }

            return reVal;
        }

        /// <summary>
        /// Builds the asset table for one partner with template Spiegel5, variant 174, using the
        /// same first-row and shared-header pattern as the health table.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelVermögensanalyse(BT_Partner partner)
        {
            List<BT_DruckInfo> reVal = new List<BT_DruckInfo>();

            List<BT_DruckVarWert> vars;
            string name = string.Empty;
            if (partner != null)
            {
                name = partner.NamensString(true);
            }

            List<List<string>> liste = new List<List<string>>();
            // AddRange enumerates the fetched rows once into this list, so Any and the loop below
            // both work on the same stored rows.
            liste.AddRange(this.VertragsSpiegelVermoegen(partner));
            if (liste.Any())
            {
                bool erst = true;
                BT_DruckInfoErweitert ueberschrift = null;
                foreach (var item in liste)
                {
                    if (!erst && ueberschrift == null)
                    {
                        vars = new List<BT_DruckVarWert>()
                        {
                            new BT_DruckVarWert("Wer", name),
                        };
                        ueberschrift = new BT_DruckInfoErweitert("Spiegel5", vars)
                        {
                            VariantenNrInReport = 174,
                            Abstand = BT_BausteinAbstand.Lang
                        };
                        ueberschrift.ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile;
                        ueberschrift.AddDeleteZeile(3, 2);

                    }

                    // Column 2 is skipped here and handled below. Columns 0, 1, 3, 4, 5 and 6 map
                    // to Was, Gesell, ZW, Beitrag, Beginn and Ablauf.
                    vars = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("Wer", name),
                        item.Count > 0 ? new BT_DruckVarWert("Was", item[0]):new BT_DruckVarWert("Was",""),
                        item.Count > 1 ? new BT_DruckVarWert("Gesell", item[1]):new BT_DruckVarWert("Gesell",""),
                        item.Count > 3 ? new BT_DruckVarWert("ZW", item[3]):new BT_DruckVarWert("ZW",""),
                        item.Count > 4 ? new BT_DruckVarWert("Beitrag", item[4]):new BT_DruckVarWert("Beitrag",""),
                        item.Count > 5 ? new BT_DruckVarWert("Beginn", item[5]):new BT_DruckVarWert("Beginn",""),
                        item.Count > 6 ? new BT_DruckVarWert("Ablauf", item[6]):new BT_DruckVarWert("Ablauf",""),
                    };

                    // "Summe" is appended last, from column 2. A value containing the substring
                    // "-1", such as "-1", prints as "unbegrenzt". Any other value, including null,
                    // is passed through, and a row with fewer than three columns gets an empty
                    // sum.
                    if (item.Count > 2)
                    {
                        if (item[2] != null && item[2].Contains("-1"))
                        {
                            vars.Add(new BT_DruckVarWert("Summe", "unbegrenzt"));
                        }
                        else
                        {
                            vars.Add(new BT_DruckVarWert("Summe", item[2]));
                        }
                    }
                    else
                    {
                        vars.Add(new BT_DruckVarWert("Summe", ""));
                    }

                    BT_DruckInfoErweitert dr = new BT_DruckInfoErweitert("Spiegel5", vars) { VariantenNrInReport = 174 };

                    if (erst)
                    {
                        dr.Abstand = BT_BausteinAbstand.Laenger;
                        erst = false;
                    }
                    else
                    {
                        dr.Abstand = BT_BausteinAbstand.Lang;
                        dr.ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile;
                        dr.AddDeleteZeile(0, 3);
                        dr.TabellenKopf = ueberschrift;
                    }

                    reVal.Add(dr);
                }
            }
            return reVal;
        }

        /// <summary>
        /// Builds the other-insurance table with template Spiegel6, variant 175. Row handling and
        /// the column layout, including the "-1" sum rule, match the asset table.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelSonstigeVersicherungen(BT_Partner partner)
        {
            List<BT_DruckInfo> reVal = new List<BT_DruckInfo>();

            List<BT_DruckVarWert> vars;
            string name = string.Empty;
            if (partner != null)
            {
                name = partner.NamensString(true);
            }

            List<List<string>> liste = new List<List<string>>();
            liste.AddRange(this.VertragsSpiegelSonstigeVersicherung(partner));
            if (liste.Any())
            {
                bool erst = true;
                BT_DruckInfoErweitert ueberschrift = null;
                foreach (var item in liste)
                {
                    // This header is created without variables, so unlike the other partner tables
                    // it carries no "Wer" name.
                    if (!erst && ueberschrift == null)
                    {
                        ueberschrift = new BT_DruckInfoErweitert("Spiegel6")
                        {
                            VariantenNrInReport = 175,
                            Abstand = BT_BausteinAbstand.Lang
                        };
                        ueberschrift.ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile;
                        ueberschrift.AddDeleteZeile(3, 2);

                    }

                    vars = new List<BT_DruckVarWert>()
                    {
                        new BT_DruckVarWert("Wer", name),
                        item.Count > 0 ? new BT_DruckVarWert("Was", item[0]):new BT_DruckVarWert("Was",""),
                        item.Count > 1 ? new BT_DruckVarWert("Gesell", item[1]):new BT_DruckVarWert("Gesell",""),
                        item.Count > 3 ? new BT_DruckVarWert("ZW", item[3]):new BT_DruckVarWert("ZW",""),
                        item.Count > 4 ? new BT_DruckVarWert("Beitrag", item[4]):new BT_DruckVarWert("Beitrag",""),
                        item.Count > 5 ? new BT_DruckVarWert("Beginn", item[5]):new BT_DruckVarWert("Beginn",""),
                        item.Count > 6 ? new BT_DruckVarWert("Ablauf", item[6]):new BT_DruckVarWert("Ablauf",""),
                    };

                    // Same sum rule as the asset table: column 2 containing "-1" prints
                    // "unbegrenzt", and a missing column prints empty.
                    if (item.Count > 2)
                    {
                        if (item[2] != null && item[2].Contains("-1"))
                        {
                            vars.Add(new BT_DruckVarWert("Summe", "unbegrenzt"));
                        }
                        else
                        {
                            vars.Add(new BT_DruckVarWert("Summe", item[2]));
                        }
                    }
                    else
                    {
                        vars.Add(new BT_DruckVarWert("Summe", ""));
                    }

                    BT_DruckInfoErweitert dr = new BT_DruckInfoErweitert("Spiegel6", vars) { VariantenNrInReport = 175 };

                    // The first row gets Laenger without a header. Later rows get Lang,
                    // LetzteZeile, AddDeleteZeile(0, 3) and the shared header.
                    if (erst)
                    {
                        dr.Abstand = BT_BausteinAbstand.Laenger;
                        erst = false;
                    }
                    else
                    {
                        dr.Abstand = BT_BausteinAbstand.Lang;
                        dr.ZusatzInfo = BT_BausteinZusatzInfo.LetzteZeile;
                        dr.AddDeleteZeile(0, 3);
                        dr.TabellenKopf = ueberschrift;
                    }

                    reVal.Add(dr);
                }
            }

            return reVal;
        }
    }
}
