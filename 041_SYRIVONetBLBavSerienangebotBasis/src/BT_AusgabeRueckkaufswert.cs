/*
 * Builds the surrender-value table of a BT_Ausgabe export: a header block with tariff and contract
 * data, eight fixed person and contribution columns, and then one "Jahr N" column per entry of the
 * product's guaranteed surrender-value series. Ueberschrift produces the column names and GetWert
 * switches on exactly those strings, so the two methods must stay in step. The guaranteed and
 * total series are looked up in produkt.Verlauf and cached in two lists. Each year cell combines
 * the entries at the same position in both lists.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    public class BT_AusgabeRueckkaufswert : BT_Ausgabe
    {
        #region private Variblen

        /// <summary>
        /// Used both as the heading for index 7 and as a GetWert case label, so the two always
        /// match.
        /// </summary>
        private const string RUECKKAUFSWERT = "Rückkaufswert";
        private const string JAHR = "Jahr";

        /// <summary>
        /// Cache of the guaranteed series (ArtID GarantierterRueckkaufswert_7), filled on first
        /// access through RKWgarantiert.
        /// </summary>
        List<BT_VerlaufsEintrag> rueckGar = new List<BT_VerlaufsEintrag>();

        /// <summary>
        /// Cache of the total series (ArtID GesamterRueckkaufswert_8), filled on first access
        /// through RKWgesamt.
        /// </summary>
        List<BT_VerlaufsEintrag> rueckGes = new List<BT_VerlaufsEintrag>();
        #endregion

        #region constructor
        public BT_AusgabeRueckkaufswert(BT_Antrag antrag)
            : base(antrag)
        {
        }
        #endregion

        #region properties
        protected override int AnzahlEintraege
        {
            // Grows with the guaranteed series, so reading this fills rueckGar; for example, 10
            // guaranteed entries give 17.
            get { return RKWgarantiert.Count + 7; }
        }
        protected override int AnzahlErgebnisZeilen
        {
            // Four result rows, matching the four semicolon-separated fields of the RUECKKAUFSWERT
            // cell and of each year cell.
            get { return 4; }
        }

        private List<BT_VerlaufsEintrag> RKWgarantiert
        {
            get
            {
                // An empty list is the "not loaded" signal, so if the series is missing or has no
                // entries, the lookup runs again on every access.
                if (this.rueckGar.Count == 0)
                {
                    // Only the first Verlauf with this ArtID is used; any later ones are ignored.
                    BT_Verlauf rueckkaufswert =
                        this.produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7);

                    if (rueckkaufswert != null)
                    {
                        this.rueckGar.AddRange(rueckkaufswert.Verlaufseintrag);
                    }
                }
                return this.rueckGar;
                
            }
        }

        private List<BT_VerlaufsEintrag> RKWgesamt
        {
            get
            {
                // Same lazy load as RKWgarantiert, but for the total surrender values.
                if (this.rueckGes.Count == 0)
                {
                    BT_Verlauf rueckkaufswert =
                        this.produkt.Verlauf.FirstOrDefault(x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8);

                    if (rueckkaufswert != null)
                    {
                        this.rueckGes.AddRange(rueckkaufswert.Verlaufseintrag);
                    }
                }
                return this.rueckGes;
                
            }
        }

        #endregion

        #region abstract properties overwritten
        public override string[] CSVKopf
        {
            get
            {
                // The ";;" after each label places the value two CSV columns to the right.
                // Substring(0, 10) takes the first ten characters of Beginn_Datum and throws if
                // the string is shorter.
                return new string[] { "Kapitalabfindung / Rückkaufswert", "Tarif:;;" + this.produkt.Bezeichnung, "Vertragsbeginn:;;" + this.hv.Beginn_Datum.Substring(0, 10), "Rentenbeginnalter:;;" + BT_Sammlung.GetRentenbeginnAlter(this.vp, this.hv) + " Jahre", "Überschussverwendung:;;" + BT_Sammlung.GetUeberschussverwendungVorLeistung(this.produkt), "" };
            }
        }

        public override string[] CSVFuss
        {
            get { return new string[0]; }
        }
        #endregion

        #region override abstract methods
        protected override string Ueberschrift(int index)
        {
            // Indexes 0 to 7 are fixed columns; every higher index becomes a year column counted
            // from zero.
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
                    return RUECKKAUFSWERT;
                default:
                    // For example, index 10 gives "Jahr 2", which GetWert maps to element 2 of
                    // both series.
                    return "Jahr " + (index - 8);
            }
        }

        protected override string GetWert(string spaltenname)
        {
            switch (spaltenname)
            {
                case "Lfd. Nr.":
                    return BT_Sammlung.GetLaufendeNummer(this.Antrag);
                case "Personal-Nr.":
                    return BT_Sammlung.GetPersonalnummer(this.Antrag);
                case "Name, Vorname, Titel":
                    return BT_Sammlung.GetNameVornameTitel(this.vp);
                case "Geburtsdatum":
                    return BT_Sammlung.GetGeburtsdatum(this.vp);
                case "Geschlecht":
                    return BT_Sammlung.GetGeschlecht(this.vp);
                case "Betriebseintritt":
                    return BT_Sammlung.GetBetriebseintritt(this.vp);
                case "Bruttobeitrag":
                    return BT_Sammlung.GetBruttoBeitrag(this.produkt);
                case RUECKKAUFSWERT:
                    // This cell is the sub-header for the four fields that each year cell fills in
                    // the same order.
                    return "Zeitpunkt;garantiert;aus Überschuss;gesamt";
                default:
                    if (spaltenname.StartsWith(JAHR))
                    {
                        string backje = string.Empty;

                        int jahrnummer;
                        // Substring(5) skips the five characters "Jahr " ("Jahr" plus the space),
                        // so "Jahr 2" parses to 2. If parsing fails, b is false and only the
                        // separator below is returned.
                        bool b = int.TryParse(spaltenname.Substring(5), out jahrnummer);

                        decimal? garant = null;

                        // The bounds check guards the list index; a year beyond the guaranteed
                        // series leaves the date and guaranteed fields out.
                        if (b && jahrnummer < this.RKWgarantiert.Count)
                        {
                            string zeitpunkt = this.RKWgarantiert[jahrnummer].Termin_Datum;
                            if (!string.IsNullOrWhiteSpace(zeitpunkt))
                            {
                                backje = zeitpunkt;
                            }

                            backje += ";";

                            garant = RKWgarantiert[jahrnummer].Betrag;
                            if (garant != null)
                            {
                                backje += garant.Value.ToString();
                            }
                        }

                        // This separator is appended in every case, including when parsing fails
                        // or the year is out of range.
                        backje += ";";

                        if (b && jahrnummer < this.RKWgesamt.Count)
                        {
                            decimal? ges = this.RKWgesamt[jahrnummer].Betrag;
                            if (ges != null )
                            {
                                if (garant != null)
                                {
                                    // The surplus part is total minus guaranteed. For example,
                                    // guaranteed 100 and total 150 give "date;100;50;150".
                                    backje += (ges.Value - garant.Value).ToString() + ";" + ges.Value;
                                }
                                else
                                {
                                    // With no guaranteed amount the surplus field stays empty, for
                                    // example "date;;;150".
                                    backje += ";" + ges.Value.ToString();
                                }
                            }
                        }

                        return backje;
                    }

                // Any column name not produced by Ueberschrift yields null.
                return null;
            }
        }
        #endregion
    }
}
