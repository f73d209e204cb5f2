/*
 * Turns contract rows, each a List<string> of cell texts, into print blocks for six report
 * sections. There is one static helper per section, and each has its own block name and
 * VariantenNrInReport (306 to 311). Every helper builds one header block, then walks the rows and
 * fills named print variables by fixed column position, using empty text for missing columns.
 * Every row after the first gets a reference to that header. The ref flag ueberschriftJn is state
 * shared between calls: it only affects the first row of a call and is cleared once a row is
 * emitted. A later helper given the same variable therefore treats its first row as if no heading
 * were requested.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck
    {
        #region private Helfer

        /// <summary>
        ///     Gibt die DruckInfos für das Wizard Druck zurück
        /// </summary>
        /// <param name="lDaten">Die Daten</param>
        /// <param name="ueberschriftJn">Überschrift definieren</param>
        private static IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelExistenzsicherheitPflege(
            IEnumerable<List<string>> lDaten, ref bool ueberschriftJn)
        {
            // The result is a List even when nothing is added, so null and empty lDaten both yield
            // an empty list rather than null.
            var liste = new List<BT_DruckInfo>();
            // Both conditions must hold before anything is built, so an empty input creates no
            // header block and leaves ueberschriftJn untouched.
            if ((lDaten != null) && lDaten.Any())
            {
                // i counts the rows already emitted. It picks the spacing and decides whether the
                // current row is the first of this section.
                var i = 0;
                // This header is shared by every row after the first. Because i is still 0 here,
                // its Abstand is always Gross. It is never added to the result list itself and
                // reaches the output only through TabellenKopf.
                BT_DruckInfoErweitert tabellenKopf = new BT_DruckInfoErweitert("Sp_E_Pfle")
                {
                    VariantenNrInReport = 306,
                    Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal,
                    ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace
                };
                // The header gets AddDeleteZeile(2, 1), while the row blocks below use (0, 2) or
                // (0, 1).
                tabellenKopf.AddDeleteZeile(2, 1);
                // Each row must be non-null, because daten.Count is read without a check. Short
                // rows are tolerated, and entries beyond the last mapped index are ignored.
                foreach (var daten in lDaten)
                {
                    // One block per row, and only the first row gets the large spacing. For
                    // example, three rows get Gross, Schmal, Schmal.
                    BT_DruckInfoErweitert d = new BT_DruckInfoErweitert("Sp_E_Pfle")
                    {
                        VariantenNrInReport = 306,
                        ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal
                    };
                    // Column positions are fixed: index 0 to 8 map to Was, Traeger, Umfang, Woche,
                    // ZW, Beitrag, Beginn, Ablauf, Wer. Each Count check falls back to an empty
                    // string, so a row with only 4 entries still yields all nine variables, with
                    // the last five empty.
                    d.VariablenListe.Add((daten.Count > 0) ? new BT_DruckVarWert("Was", daten[0]) : new BT_DruckVarWert("Was", ""));
                    d.VariablenListe.Add((daten.Count > 1) ? new BT_DruckVarWert("Traeger", daten[1]) : new BT_DruckVarWert("Traeger", ""));
                    d.VariablenListe.Add((daten.Count > 2) ? new BT_DruckVarWert("Umfang", daten[2]) : new BT_DruckVarWert("Umfang", ""));
                    d.VariablenListe.Add((daten.Count > 3) ? new BT_DruckVarWert("Woche", daten[3]) : new BT_DruckVarWert("Woche", ""));
                    d.VariablenListe.Add((daten.Count > 4) ? new BT_DruckVarWert("ZW", daten[4]) : new BT_DruckVarWert("ZW", ""));
                    d.VariablenListe.Add((daten.Count > 5) ? new BT_DruckVarWert("Beitrag", daten[5]) : new BT_DruckVarWert("Beitrag", ""));
                    d.VariablenListe.Add((daten.Count > 6) ? new BT_DruckVarWert("Beginn", daten[6]) : new BT_DruckVarWert("Beginn", ""));
                    d.VariablenListe.Add((daten.Count > 7) ? new BT_DruckVarWert("Ablauf", daten[7]) : new BT_DruckVarWert("Ablauf", ""));
                    d.VariablenListe.Add((daten.Count > 8) ? new BT_DruckVarWert("Wer", daten[8]) : new BT_DruckVarWert("Wer", ""));
                    // Rows after the first get AddDeleteZeile(0, 2) and point to the shared
                    // header. The first row gets neither; it only receives AddDeleteZeile(0, 1)
                    // when the flag arrived as false.
                    if (i > 0)
                    {
                        d.AddDeleteZeile(0, 2);
                        d.TabellenKopf = tabellenKopf;
                    }
                    else if (ueberschriftJn == false)
                    {
                        // Reached only for the first row of a call, and only when the caller
                        // passed ueberschriftJn as false.
                        d.AddDeleteZeile(0, 1);
                    }
                    liste.Add(d);
                    i++;
                    // The ref flag is cleared after every row, so the caller sees false as soon as
                    // this helper has emitted at least one block.
                    ueberschriftJn = false;
                }
            }
            // The list order matches the input row order, with the first block first.
            return liste;
        }

        /// <summary>
        ///     Gibt die DruckInfos für das Wizard Druck zurück
        /// </summary>
        /// <param name="lDaten">Die Daten</param>
        /// <param name="ueberschriftJn">Überschrift definieren</param>
        private static IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelExistenzsicherheitTod(
            IEnumerable<List<string>> lDaten, ref bool ueberschriftJn)
        {
            // Empty or null input returns an empty list, as in the other helpers.
            var liste = new List<BT_DruckInfo>();
            if ((lDaten != null) && lDaten.Any())
            {
                var i = 0;
                // Same header pattern as ErzeugeVertragsspiegelExistenzsicherheitPflege, but with
                // block Sp_E_Tod and variant 307. Abstand is again always Gross because i is 0.
                BT_DruckInfoErweitert tabellenKopf = new BT_DruckInfoErweitert("Sp_E_Tod")
                {
                    VariantenNrInReport = 307,
                    Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal,
                    ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace
                };
                tabellenKopf.AddDeleteZeile(2, 1);
                foreach (var daten in lDaten)
                {
                    BT_DruckInfoErweitert d = new BT_DruckInfoErweitert("Sp_E_Tod")
                    {
                        VariantenNrInReport = 307,
                        ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal
                    };
                    // Eight columns with no Woche: index 0 to 7 map to Was, Traeger, Umfang, ZW,
                    // Beitrag, Beginn, Ablauf, Wer. The same name can therefore sit at a different
                    // index than in the Pflege helper: ZW is index 3 here and index 4 there.
                    d.VariablenListe.Add((daten.Count > 0) ? new BT_DruckVarWert("Was", daten[0]) : new BT_DruckVarWert("Was", ""));
                    d.VariablenListe.Add((daten.Count > 1) ? new BT_DruckVarWert("Traeger", daten[1]) : new BT_DruckVarWert("Traeger", ""));
                    d.VariablenListe.Add((daten.Count > 2) ? new BT_DruckVarWert("Umfang", daten[2]) : new BT_DruckVarWert("Umfang", ""));
                    d.VariablenListe.Add((daten.Count > 3) ? new BT_DruckVarWert("ZW", daten[3]) : new BT_DruckVarWert("ZW", ""));
                    d.VariablenListe.Add((daten.Count > 4) ? new BT_DruckVarWert("Beitrag", daten[4]) : new BT_DruckVarWert("Beitrag", ""));
                    d.VariablenListe.Add((daten.Count > 5) ? new BT_DruckVarWert("Beginn", daten[5]) : new BT_DruckVarWert("Beginn", ""));
                    d.VariablenListe.Add((daten.Count > 6) ? new BT_DruckVarWert("Ablauf", daten[6]) : new BT_DruckVarWert("Ablauf", ""));
                    d.VariablenListe.Add((daten.Count > 7) ? new BT_DruckVarWert("Wer", daten[7]) : new BT_DruckVarWert("Wer", ""));
                    // First-row and header handling is identical to the Pflege helper: later rows
                    // get (0, 2) plus the shared header.
                    if (i > 0)
                    {
                        d.AddDeleteZeile(0, 2);
                        d.TabellenKopf = tabellenKopf;
                    }
                    else if (ueberschriftJn == false)
                    {
                        d.AddDeleteZeile(0, 1);
                    }
                    liste.Add(d);
                    i++;
                    // Clearing the flag here affects any helper the caller runs next with the same
                    // variable.
                    ueberschriftJn = false;
                }
            }
            return liste;
        }

        /// <summary>
        ///     Gibt die DruckInfos für das Wizard Druck zurück
        /// </summary>
        /// <param name="listeRDaten">Die Daten</param>
        /// <param name="ueberschriftJn">Überschrift definieren</param>
        private static IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelHabUndGutRisikoSparte(
            IEnumerable<List<string>> listeRDaten, ref bool ueberschriftJn)
        {
            // listeRDaten may be null or empty, and the result is then an empty list.
            var liste = new List<BT_DruckInfo>();
            if ((listeRDaten != null) && listeRDaten.Any())
            {
                var i = 0;
                // Header block for Sp_RS_H&G with variant 308. It is built once and shared by rows
                // two onward.
                BT_DruckInfoErweitert tabellenKopf = new BT_DruckInfoErweitert("Sp_RS_H&G")
                {
                    VariantenNrInReport = 308,
                    Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal,
                    ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace
                };
                tabellenKopf.AddDeleteZeile(2, 1);
                foreach (var daten in listeRDaten)
                {
                    BT_DruckInfoErweitert d = new BT_DruckInfoErweitert("Sp_RS_H&G")
                    {
                        VariantenNrInReport = 308,
                        ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal
                    };
                    // Wer is read from index 0 and added first, whereas most other helpers here
                    // take Wer from the last column.
                    d.VariablenListe.Add((daten.Count > 0) ? new BT_DruckVarWert("Wer", daten[0]) : new BT_DruckVarWert("Wer", ""));
                    d.VariablenListe.Add((daten.Count > 1) ? new BT_DruckVarWert("Traeger", daten[1]) : new BT_DruckVarWert("Traeger", ""));
                    // Index 2 is skipped in this sequence. It is read further down for VSumme,
                    // which is therefore the last variable added to each block.
                    d.VariablenListe.Add((daten.Count > 3) ? new BT_DruckVarWert("Selbst", daten[3]) : new BT_DruckVarWert("Selbst", ""));
                    d.VariablenListe.Add((daten.Count > 4) ? new BT_DruckVarWert("ZW", daten[4]) : new BT_DruckVarWert("ZW", ""));
                    d.VariablenListe.Add((daten.Count > 5) ? new BT_DruckVarWert("Beitrag", daten[5]) : new BT_DruckVarWert("Beitrag", ""));
                    d.VariablenListe.Add((daten.Count > 6) ? new BT_DruckVarWert("Beginn", daten[6]) : new BT_DruckVarWert("Beginn", ""));
                    d.VariablenListe.Add((daten.Count > 7) ? new BT_DruckVarWert("Ablauf", daten[7]) : new BT_DruckVarWert("Ablauf", ""));
                    // VSumme is added on every path, so each block carries eight variables
                    // regardless of row length.
                    if (daten.Count > 2)
                    {
                        // Any entry containing the substring -1 prints as unbegrenzt. For example,
                        // "-1" becomes unbegrenzt, while "1000000" is passed through unchanged.
                        // The null check guards Contains; a null entry takes the else branch and
                        // is passed on as null.
                        if (daten[2] != null && daten[2].Contains("-1"))
                        {
                            d.VariablenListe.Add(new BT_DruckVarWert("VSumme", "unbegrenzt"));
                        }
                        else
                        {
                            d.VariablenListe.Add(new BT_DruckVarWert("VSumme", daten[2]));
                        }
                    }
                    else
                    {
                        // Rows with at most two entries get an empty VSumme.
                        d.VariablenListe.Add(new BT_DruckVarWert("VSumme", ""));
                    }
                    // Same first-row rule as the other helpers; it depends on ueberschriftJn only
                    // while i is 0.
                    if (i > 0)
                    {
                        d.AddDeleteZeile(0, 2);
                        d.TabellenKopf = tabellenKopf;
                    }
                    else if (ueberschriftJn == false)
                    {
                        d.AddDeleteZeile(0, 1);
                    }
                    liste.Add(d);
                    i++;
                    // From here on the caller's flag is false.
                    ueberschriftJn = false;
                }
            }
            return liste;
        }

        /// <summary>
        ///     Gibt die DruckInfos für das Wizard Druck zurück
        /// </summary>
        /// <param name="listePDaten">Die Daten</param>
        /// <param name="ueberschriftJn">Überschrift definieren</param>
        private static IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelZufunftssicherheitRenten(
            IEnumerable<List<string>> listePDaten, ref bool ueberschriftJn)
        {
            // An empty list is returned when listePDaten is null or has no rows.
            var liste = new List<BT_DruckInfo>();
            if ((listePDaten != null) && listePDaten.Any())
            {
                var i = 0;
                // Header block for Sp_Z_Rent with variant 309, attached only to rows after the
                // first.
                BT_DruckInfoErweitert tabellenKopf = new BT_DruckInfoErweitert("Sp_Z_Rent")
                {
                    VariantenNrInReport = 309,
                    Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal,
                    ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace
                };
                tabellenKopf.AddDeleteZeile(2, 1);
                foreach (var daten in listePDaten)
                {
                    BT_DruckInfoErweitert d = new BT_DruckInfoErweitert("Sp_Z_Rent")
                    {
                        VariantenNrInReport = 309,
                        ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal
                    };
                    // Ten columns: index 0 to 9 map to Was, Traeger, BU, Erleb, Tod, ZW, Beitrag,
                    // Beginn, Ablauf, Wer. A row with 6 entries, for example, fills Was through ZW
                    // and leaves Beitrag through Wer empty.
                    d.VariablenListe.Add((daten.Count > 0) ? new BT_DruckVarWert("Was", daten[0]) : new BT_DruckVarWert("Was", ""));
                    d.VariablenListe.Add((daten.Count > 1) ? new BT_DruckVarWert("Traeger", daten[1]) : new BT_DruckVarWert("Traeger", ""));
                    d.VariablenListe.Add((daten.Count > 2) ? new BT_DruckVarWert("BU", daten[2]) : new BT_DruckVarWert("BU", ""));
                    d.VariablenListe.Add((daten.Count > 3) ? new BT_DruckVarWert("Erleb", daten[3]) : new BT_DruckVarWert("Erleb", ""));
                    d.VariablenListe.Add((daten.Count > 4) ? new BT_DruckVarWert("Tod", daten[4]) : new BT_DruckVarWert("Tod", ""));
                    d.VariablenListe.Add((daten.Count > 5) ? new BT_DruckVarWert("ZW", daten[5]) : new BT_DruckVarWert("ZW", ""));
                    d.VariablenListe.Add((daten.Count > 6) ? new BT_DruckVarWert("Beitrag", daten[6]) : new BT_DruckVarWert("Beitrag", ""));
                    d.VariablenListe.Add((daten.Count > 7) ? new BT_DruckVarWert("Beginn", daten[7]) : new BT_DruckVarWert("Beginn", ""));
                    d.VariablenListe.Add((daten.Count > 8) ? new BT_DruckVarWert("Ablauf", daten[8]) : new BT_DruckVarWert("Ablauf", ""));
                    d.VariablenListe.Add((daten.Count > 9) ? new BT_DruckVarWert("Wer", daten[9]) : new BT_DruckVarWert("Wer", ""));
                    // Later rows get AddDeleteZeile(0, 2) and share the single header instance.
                    // Changing that header after the call would affect all of them.
                    if (i > 0)
                    {
                        d.AddDeleteZeile(0, 2);
                        d.TabellenKopf = tabellenKopf;
                    }
                    else if (ueberschriftJn == false)
                    {
                        d.AddDeleteZeile(0, 1);
                    }
                    liste.Add(d);
                    i++;
                    // The flag is reset after each row, as in every helper in this class.
                    ueberschriftJn = false;
                }
            }
            return liste;
        }

        /// <summary>
        ///     Gibt die DruckInfos für das Wizard Druck zurück
        /// </summary>
        /// <param name="listeEDaten">Die Daten</param>
        /// <param name="ueberschriftJn">Überschrift definieren</param>
        private static IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelZukunftssicherheitKV(IEnumerable<List<string>> listeEDaten,
            ref bool ueberschriftJn)
        {
            // Null or empty listeEDaten yields an empty list and leaves the flag as passed.
            var liste = new List<BT_DruckInfo>();
            if ((listeEDaten != null) && listeEDaten.Any())
            {
                var i = 0;
                // Header block for Sp_Z_KV. It uses variant 311, while the Vermögen helper below
                // uses 310.
                BT_DruckInfoErweitert tabellenKopf = new BT_DruckInfoErweitert("Sp_Z_KV")
                {
                    VariantenNrInReport = 311,
                    Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal,
                    ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace
                };
                tabellenKopf.AddDeleteZeile(2, 1);
                foreach (var daten in listeEDaten)
                {
                    BT_DruckInfoErweitert d = new BT_DruckInfoErweitert("Sp_Z_KV")
                    {
                        VariantenNrInReport = 311,
                        ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal
                    };
                    // Indices 0, 1, 2 and 4 to 8 map to Was, Traeger, Umfang, ZW, Beitrag, Beginn,
                    // Ablauf, Wer. Each missing entry becomes an empty string.
                    d.VariablenListe.Add((daten.Count > 0) ? new BT_DruckVarWert("Was", daten[0]) : new BT_DruckVarWert("Was", ""));
                    d.VariablenListe.Add((daten.Count > 1) ? new BT_DruckVarWert("Traeger", daten[1]) : new BT_DruckVarWert("Traeger", ""));
                    d.VariablenListe.Add((daten.Count > 2) ? new BT_DruckVarWert("Umfang", daten[2]) : new BT_DruckVarWert("Umfang", ""));
                    d.VariablenListe.Add((daten.Count > 4) ? new BT_DruckVarWert("ZW", daten[4]) : new BT_DruckVarWert("ZW", ""));
                    d.VariablenListe.Add((daten.Count > 5) ? new BT_DruckVarWert("Beitrag", daten[5]) : new BT_DruckVarWert("Beitrag", ""));
                    d.VariablenListe.Add((daten.Count > 6) ? new BT_DruckVarWert("Beginn", daten[6]) : new BT_DruckVarWert("Beginn", ""));
                    d.VariablenListe.Add((daten.Count > 7) ? new BT_DruckVarWert("Ablauf", daten[7]) : new BT_DruckVarWert("Ablauf", ""));
                    d.VariablenListe.Add((daten.Count > 8) ? new BT_DruckVarWert("Wer", daten[8]) : new BT_DruckVarWert("Wer", ""));
                    // Rows after the first receive the shared header. The first row depends on the
                    // incoming ueberschriftJn.
                    if (i > 0)
                    {
                        d.AddDeleteZeile(0, 2);
                        d.TabellenKopf = tabellenKopf;
                    }
                    else if (ueberschriftJn == false)
                    {
                        d.AddDeleteZeile(0, 1);
                    }
                    liste.Add(d);
                    i++;
                    // Leaves the caller's flag false once any row has been processed.
                    ueberschriftJn = false;
                }
            }
            return liste;
        }

        /// <summary>
        ///     Gibt die DruckInfos für das Wizard Druck zurück
        /// </summary>
        /// <param name="listePDaten">Die Daten</param>
        /// <param name="ueberschriftJn">Überschrift definieren</param>
        private static IEnumerable<BT_DruckInfo> ErzeugeVertragsspiegelZukunftssicherheitVermögen(
            IEnumerable<List<string>> listePDaten, ref bool ueberschriftJn)
        {
            // Returns an empty list for null or empty listePDaten.
            var liste = new List<BT_DruckInfo>();
            if ((listePDaten != null) && listePDaten.Any())
            {
                var i = 0;
                // Header block for Sp_Z_Verm with variant 310. Its Abstand is always Gross because
                // i is 0 here.
                BT_DruckInfoErweitert tabellenKopf = new BT_DruckInfoErweitert("Sp_Z_Verm")
                {
                    VariantenNrInReport = 310,
                    Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal,
                    ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace
                };
                tabellenKopf.AddDeleteZeile(2, 1);
                foreach (var daten in listePDaten)
                {
                    BT_DruckInfoErweitert d = new BT_DruckInfoErweitert("Sp_Z_Verm")
                    {
                        VariantenNrInReport = 310,
                        ZusatzInfo = BT_BausteinZusatzInfo.Zusatzspace,
                        Abstand = (i == 0) ? BT_BausteinAbstand.Gross : BT_BausteinAbstand.Schmal
                    };
                    // Indices 0, 1 and 3 to 6 map to Was, Gesell, ZW, Beitrag, Beginn, Ablauf.
                    // Index 2 is turned into Summe below. This section has no Wer variable.
                    d.VariablenListe.Add((daten.Count > 0) ? new BT_DruckVarWert("Was", daten[0]) : new BT_DruckVarWert("Was", ""));
                    // The second column goes to Gesell here, where the other helpers use Traeger.
                    d.VariablenListe.Add((daten.Count > 1) ? new BT_DruckVarWert("Gesell", daten[1]) : new BT_DruckVarWert("Gesell", ""));
                    d.VariablenListe.Add((daten.Count > 3) ? new BT_DruckVarWert("ZW", daten[3]) : new BT_DruckVarWert("ZW", ""));
                    d.VariablenListe.Add((daten.Count > 4) ? new BT_DruckVarWert("Beitrag", daten[4]) : new BT_DruckVarWert("Beitrag", ""));
                    d.VariablenListe.Add((daten.Count > 5) ? new BT_DruckVarWert("Beginn", daten[5]) : new BT_DruckVarWert("Beginn", ""));
                    d.VariablenListe.Add((daten.Count > 6) ? new BT_DruckVarWert("Ablauf", daten[6]) : new BT_DruckVarWert("Ablauf", ""));
                    // Summe is added on every path and always ends up last in the variable list.
                    if (daten.Count > 2)
                    {
                        // Same -1 substring rule as VSumme in the HabUndGut helper: "-1" prints
                        // unbegrenzt and "25000" is passed through. A null entry goes to the else
                        // branch unchanged.
                        if (daten[2] != null && daten[2].Contains("-1"))
                        {
                            d.VariablenListe.Add(new BT_DruckVarWert("Summe", "unbegrenzt"));
                        }
                        else
                        {
                            d.VariablenListe.Add(new BT_DruckVarWert("Summe", daten[2]));
                        }
                    }
                    else
                    {
                        // Rows with at most two entries get an empty Summe.
                        d.VariablenListe.Add(new BT_DruckVarWert("Summe", ""));
                    }
                    // Same first-row and header rules as the other five helpers.
                    if (i > 0)
                    {
                        d.AddDeleteZeile(0, 2);
                        d.TabellenKopf = tabellenKopf;
                    }
                    else if (ueberschriftJn == false)
                    {
                        d.AddDeleteZeile(0, 1);
                    }
                    liste.Add(d);
                    i++;
                    // Clearing the flag here means later helpers given the same variable treat
                    // their first row as having no heading.
                    ueberschriftJn = false;
                }
            }
            return liste;
        }

        #endregion private Helfer
    }
}
