/*
 * Produces the cells of a semicolon-separated export of an application's gross contribution
 * course, with one column per contribution entry. Beitraege lazily loads the entries of produkt's
 * BruttobeitragGemaess_1 course, and CSVKopf writes a block of contract facts above the table.
 * Ueberschrift maps a column index to a heading, and GetWert maps the heading back to a value, so
 * their literals must match. Each year cell holds date and amount as two semicolon-separated
 * parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    public class BT_AusgabeBeitragsentwicklung : BT_Ausgabe
    {
        /// <summary>
        /// Cache behind Beitraege; it is refilled only while empty, so a missing course is looked
        /// up again on every read.
        /// </summary>
        private List<BT_VerlaufsEintrag> beitraege = new List<BT_VerlaufsEintrag>();

        private const string ZEITPUNKT_BETRAG = "Zeitpunkt und Betrag";
        private const string JAHR = "Jahr";

        public BT_AusgabeBeitragsentwicklung(BT_Antrag antrag)
            : base(antrag)
        {
        }

        protected override int AnzahlEintraege
        {
            get
            {
                // Eight columns are fixed, so Count + 7 leaves Count - 1 year columns: 10 entries
                // give 17 columns, the fixed eight plus Jahr 0 to Jahr 8.
                return Beitraege.Count + 7;
            }
        }

        private List<BT_VerlaufsEintrag> Beitraege
        {
            get
            {
                if (this.beitraege.Count == 0)
                {
                    // All entries of the first matching course are taken, with no scenario filter
                    // or length cap.
                    BT_Verlauf v = this.produkt.Verlauf.FirstOrDefault(
                        x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1);
                    if (v != null)
                    {
                        this.beitraege.AddRange(v.Verlaufseintrag);
                    }
                }

                return this.beitraege;
            }
        }

        protected override int AnzahlErgebnisZeilen
        {
            get
            {
                return 2;
            }
        }

        #region BT_Ausgabe Members

        public override string[] CSVKopf
        {
            get
            {
                // Each string is one row; the double semicolon puts the value in the third cell.
                // Beginn_Datum is cut to its first 10 characters, so Substring throws if it is
                // shorter.
                return new string[] { 
                    "Beitragsentwicklung;(Bruttobeitrag)",
                    "Tarif:;;" + this.produkt.Bezeichnung,
                    "Vertragsbeginn:;;" + hv.Beginn_Datum.Substring(0, 10),
                    "Rentenbeginnalter:;;" + BT_Sammlung.GetRentenbeginnAlter(vp, hv) + " Jahre",
                    "Überschussverwendung:;;" + BT_Sammlung.GetUeberschussverwendungVorLeistung(this.produkt),
                    "Dynamik;;" + BT_Sammlung.GetBeitragsdynamik(this.produkt),
                    ""
                };
            }
        }

        public override string[] CSVFuss
        {
            get
            {
                return new string[0];
            }
        }

        protected override string Ueberschrift(int index)
        {
            switch (index)
            {
                case 0:
                    return "Lfd. Nr.";
                case 1:
                    return "Personal-Nr.";
                case 2:
                    return "Name, Vorname, Titel";
                case 3:
                    return "Geburtsdatum";
                case 4:
                    return "Geschlecht";
                case 5:
                    return "Betriebseintritt";
                case 6:
                    return "Bruttobeitrag";
                case 7:
                    return ZEITPUNKT_BETRAG;
                default:
                    // Year headings start at index 8, so index 8 gives "Jahr 0", which GetWert
                    // reads as entry 0.
                    return "Jahr " + (index - 8);
            }
        }

        protected override string GetWert(string spaltenname)
        {
            // These labels repeat Ueberschrift's literals and must match them exactly, or the
            // column yields null.
            switch (spaltenname)
            {
                case "Lfd. Nr.":
                    return BT_Sammlung.GetLaufendeNummer(this.Antrag);
                case "Personal-Nr.":
                    return BT_Sammlung.GetPersonalnummer(this.Antrag);
                case "Name, Vorname, Titel":
                    return BT_Sammlung.GetNameVornameTitel(this.vp);
                case "Geburtsdatum":
                    return BT_Sammlung.GetGeburtsdatum(vp);
                case "Geschlecht":
                    return BT_Sammlung.GetGeschlecht(this.vp);
                case "Betriebseintritt":
                    return BT_Sammlung.GetBetriebseintritt(this.vp);
                case "Bruttobeitrag":
                    return BT_Sammlung.GetBruttoBeitrag(this.produkt);
                case ZEITPUNKT_BETRAG:
                    // Two cells, matching the date;amount layout of each year cell.
                    return "Zeitpunkt;Betrag";
                default:
                    int wert;
                    if (spaltenname.StartsWith(JAHR))
                    {
                        //in der Spalte steht das Jahr der Versicherung.
                        string toReturn = string.Empty;
                        // Substring(5) skips "Jahr ", so "Jahr 3" reads entry 3; an unparsable
                        // number or one outside 0 to Count - 1 leaves these blocks, and the method
                        // returns null rather than the empty toReturn.
                        if (int.TryParse(spaltenname.Substring(5), out wert) == true)
                        {
                            if (wert >= 0 && wert < Beitraege.Count)
                            {
                                // A blank date leaves the first cell empty, but the separator is
                                // still written so the amount stays in the second cell.
                                if (!string.IsNullOrWhiteSpace(Beitraege[wert].Termin_Datum))
                                {
                                    toReturn += Beitraege[wert].Termin_Datum;
                                }
                                toReturn += ";";
                                if (Beitraege[wert].Betrag != null)
                                {
                                    toReturn += Beitraege[wert].Betrag.Value.ToString();
                                }
                                return toReturn;
                            }
                        }
                    }
                    break;
            }

            return null;
        }

        #endregion
    }

}
