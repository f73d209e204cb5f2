/*
 * Produces the cells of a semicolon-separated export that shows, for each policy year, the
 * present-value payout and the guaranteed capital of an application's main annuity. Four lists are
 * filled lazily from the courses (Verlauf) of produkt: present value before and after annuity
 * start, a guaranteed surrender or capital-payment course, and the guaranteed reserve after start.
 * Ueberschrift turns a column index into a heading, and GetWert turns that same heading back into
 * a value, so the constants both of them use must stay identical. For year columns GetWert joins
 * the before-start and after-start lists into one timeline, or uses only the after-start lists for
 * an immediate annuity. It writes each year as three cells: date, present value and capital.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    public class BT_AusgabeBarwertausschuettung : BT_Ausgabe
    {
        /// <summary>
        /// These four lists back the properties of matching meaning and are filled on first read
        /// only while still empty, so a course that yields no entries is searched again on every
        /// later access.
        /// </summary>
        private List<BT_VerlaufsEintrag> vorRentenbeginn = new List<BT_VerlaufsEintrag>();
        private List<BT_VerlaufsEintrag> nachRentenbeginn = new List<BT_VerlaufsEintrag>();
        private List<BT_VerlaufsEintrag> rueckkaufswerteGarantiert = new List<BT_VerlaufsEintrag>();
        private List<BT_VerlaufsEintrag> deckungskapitalNachRentenbeginn = new List<BT_VerlaufsEintrag>();

        /// <summary>
        /// The heading constants double as switch labels in GetWert, so changing one changes the
        /// heading and its matching value lookup together.
        /// </summary>
        private const string LFD_NR = "lfd. Nr.";
        private const string NAME = "Name";
        private const string GEBURTSDATUM = "Geburtsdatum";
        private const string GESCHLECHT = "m/w";
        private const string RENTENBEGINN = "Rentenbeginn";
        private const string BEZEICHNUNG = "Barwertauszahlung, Deckungskapital zum Ende des Versicherungsjahres";
        /// <summary>
        /// Only a prefix test; year headings are built as "Jahr " plus a number, and GetWert reads
        /// that number from character 5 on.
        /// </summary>
        private const string JAHR = "Jahr";

        public BT_AusgabeBarwertausschuettung(BT_Antrag antrag)
            : base(antrag)
        {

        }

        /// <summary>
        /// Six columns are fixed, so a deferred annuity gets one year column fewer than the longer
        /// combined length, matching the after-start entry 0 that GetWert skips when it moves from
        /// the before-start list to the after-start list.
        /// </summary>
        protected override int AnzahlEintraege
        {
            get
            {
                // The column count is the longer of the two combined courses plus five, or plus six
                // for an immediate annuity whose years index the after-start courses directly;
                // e.g. 40 present values and 38 reserve entries give 45 columns.
                return Math.Max(BarwertVorRentenbeginn.Count + BarwertNachRentenbeginn.Count,
                    RueckkaufswertGarantiert.Count + DeckungskapitalGarantiert.Count) + (hv != null && hv.IstSofortbeginnend() ? 6 : 5);
            }
        }

        protected override int AnzahlErgebnisZeilen
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// Present-value entries before annuity start; unlike the after-start lists, all entries of
        /// the course are kept.
        /// </summary>
        private List<BT_VerlaufsEintrag> BarwertVorRentenbeginn
        {
            get
            {
                if (this.vorRentenbeginn.Count == 0)
                {
                    // The main annuity is the first BT_Rente flagged IstHauptversicherung in the
                    // first product of the first sales product; First throws if either of those
                    // sequences is empty, and this local hv hides the hv that GetWert uses.
                    BT_Elementarprodukt hv = Antrag.Verkaufsprodukt.First().Produkt.First().Elementarprodukt.OfType<BT_Rente>().
                        FirstOrDefault(x => x.IstHauptversicherung == true);
                    if (hv != null)
                    {
                        // Only a course whose UeberschussSatzTyp equals the main annuity's
                        // GetSzenario() qualifies; if none matches, the list stays empty.
                        BT_Verlauf v = this.produkt.Verlauf.FirstOrDefault(
                            x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BarwertauszahlungDerVor_234 &&
                            x.UeberschussSatzTyp == hv.GetSzenario());

                        if (v != null)
                        {
                            this.vorRentenbeginn.AddRange(v.Verlaufseintrag);
                        }
                    }
                }

                return this.vorRentenbeginn;
            }
        }

        private List<BT_VerlaufsEintrag> BarwertNachRentenbeginn
        {
            get
            {
                if (this.nachRentenbeginn.Count == 0)
                {
                    BT_Elementarprodukt hv = Antrag.Verkaufsprodukt.First().Produkt.First().Elementarprodukt.OfType<BT_Rente>().
                        FirstOrDefault(x => x.IstHauptversicherung == true);
                    if (hv != null)
                    {
                        BT_Verlauf v = this.produkt.Verlauf.FirstOrDefault(
                            x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BarwertauszahlungDerNach_235 &&
                            x.UeberschussSatzTyp == hv.GetSzenario());
                        if (v != null)
                        {
                            // Take(30) keeps at most the first 30 entries, so a 40-entry course
                            // contributes 30.
                            this.nachRentenbeginn.AddRange(v.Verlaufseintrag.Take(30));
                        }
                    }
                }

                return this.nachRentenbeginn;
            }
        }

        /// <summary>
        /// Guaranteed surrender values, or the guaranteed capital payments when the surrender-value
        /// course shows no non-zero amount.
        /// </summary>
        private List<BT_VerlaufsEintrag> RueckkaufswertGarantiert
        {
            get
            {
                if (this.rueckkaufswerteGarantiert.Count == 0)
                {
                    BT_Elementarprodukt hv = Antrag.Verkaufsprodukt.First().Produkt.First().Elementarprodukt.OfType<BT_Rente>().
                        FirstOrDefault(x => x.IstHauptversicherung == true);
                    if (hv != null)
                    {
                        // Without a GarantierterRueckkaufswert_7 course the list stays empty, even
                        // if a capital payment course exists.
                        BT_Verlauf v = this.produkt.Verlauf.FirstOrDefault(
                            x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7);
                        if (v != null)
                        {
                            // The last entry is left out of the test, so a course of 0, 0, 0, 5000
                            // counts as all zero and the capital payment course is tried instead;
                            // a one-entry course tests nothing and also falls through.
                            if (v.Verlaufseintrag.Take(v.Verlaufseintrag.Count - 1).Any(x => x.Betrag != null && x.Betrag != 0))
                            {
                                this.rueckkaufswerteGarantiert.AddRange(v.Verlaufseintrag);
                            }
                            else
                            {
                                // GarantierteKapitalzahlung_5 is taken only if it passes the same
                                // test; otherwise, or when it is absent, the surrender-value
                                // course is used anyway.
                                BT_Verlauf v2 = this.produkt.Verlauf.FirstOrDefault(
                                    x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5);
                                if (v2 != null)
                                {
                                    if (v2.Verlaufseintrag.Take(v2.Verlaufseintrag.Count - 1).Any(x => x.Betrag != null && x.Betrag != 0))
                                    {
                                        this.rueckkaufswerteGarantiert.AddRange(v2.Verlaufseintrag);
                                    }
                                    else
                                    {
                                        this.rueckkaufswerteGarantiert.AddRange(v.Verlaufseintrag);
                                    }
                                }
                                else
                                {
                                    this.rueckkaufswerteGarantiert.AddRange(v.Verlaufseintrag);
                                }
                            }
                        }
                    }
                }
                return this.rueckkaufswerteGarantiert;
            }
        }

        /// <summary>
        /// Guaranteed reserve after annuity start, capped like the after-start present values at 30
        /// entries.
        /// </summary>
        private List<BT_VerlaufsEintrag> DeckungskapitalGarantiert
        {
            get
            {
                if (this.deckungskapitalNachRentenbeginn.Count == 0)
                {
                    BT_Elementarprodukt hv = Antrag.Verkaufsprodukt.First().Produkt.First().Elementarprodukt.OfType<BT_Rente>().
                        FirstOrDefault(x => x.IstHauptversicherung == true);
                    if (hv != null)
                    {
                        // hv only gates this lookup; the course is chosen without a scenario
                        // filter.
                        BT_Verlauf v = this.produkt.Verlauf.FirstOrDefault(
                            x => x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.DeckungskapitalGarantiert_238);
                        if (v != null)
                        {
                            this.deckungskapitalNachRentenbeginn.AddRange(v.Verlaufseintrag.Take(30));
                        }
                    }
                }

                return this.deckungskapitalNachRentenbeginn;
            }
        }

        #region BT_Ausgabe Members

        public override string[] CSVKopf
        {
            get
            {
                return new string[] {
                    "Barwertauszahlung und Deckungskapitalverlauf",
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
                    return LFD_NR;
                case 1:
                    return NAME;
                case 2:
                    return GEBURTSDATUM;
                case 3:
                    return GESCHLECHT;
                case 4:
                    return RENTENBEGINN;
                case 5:
                    return BEZEICHNUNG;
                default:
                    // Year headings start at index 6, so index 6 gives "Jahr 0" and index 7 "Jahr
                    // 1"; GetWert uses that number as the list position.
                    return "Jahr " + (index - 6);
            }
        }

        protected override string GetWert(string spaltenname)
        {
            switch (spaltenname)
            {
                case LFD_NR:
                    return BT_Sammlung.GetLaufendeNummer(this.Antrag);
                case NAME:
                    return BT_Sammlung.GetNameVornameTitel(this.vp);
                case GEBURTSDATUM:
                    return BT_Sammlung.GetGeburtsdatum(vp);
                case GESCHLECHT:
                    return BT_Sammlung.GetGeschlecht(this.vp);
                case RENTENBEGINN:
                    return BT_Sammlung.GetRentenbeginn(hv);
                case BEZEICHNUNG:
                    // The leading semicolon leaves the date cell empty, so the two labels sit
                    // above the present-value and capital cells that each year column writes after
                    // its date.
                    return ";Barwertauszahlung;Deckungskapital";
                default:
                    if (spaltenname.StartsWith(JAHR))
                    {
                        //in der Spalte steht das Jahr der Versicherung.
                        string toReturn = string.Empty;
                        int wert;
                        // Substring(5) drops "Jahr ", so "Jahr 12" yields 12; if the rest is not
                        // an integer, the empty string is returned instead of null.
                        if (int.TryParse(spaltenname.Substring(5), out wert) == true)
                        {
                            // Reading all four properties first fills any empty cache before the
                            // year is compared against the list lengths.
                            List<BT_VerlaufsEintrag> lBarwertVor = BarwertVorRentenbeginn;
                            List<BT_VerlaufsEintrag> lBarwertNach = BarwertNachRentenbeginn;
                            List<BT_VerlaufsEintrag> lDeckungskapitalGarantiert = DeckungskapitalGarantiert;
                            List<BT_VerlaufsEintrag> lRueckkaufswert = RueckkaufswertGarantiert;
                            BT_VerlaufsEintrag barwert = null;
                            // An immediate annuity has no before-start phase, so the year indexes
                            // the after-start present values directly.
                            if (hv.IstSofortbeginnend())
                            {
                                if (lBarwertNach != null)
                                {
                                    if (wert < lBarwertNach.Count)
                                    {
                                        barwert = lBarwertNach[wert];
                                    }
                                }
                            }
                            else
                            {
                                if (lBarwertVor != null)
                                {
                                    if (wert < lBarwertVor.Count)
                                    {
                                        barwert = lBarwertVor[wert];
                                    }
                                    else
                                    {
                                        if (lBarwertNach != null)
                                        {
                                            // Past the end of the before-start list, the
                                            // after-start list continues at position 1: with 25
                                            // before-start entries, year 25 reads after-start
                                            // entry 1 and year 26 entry 2, so after-start entry 0
                                            // is not shown.
                                            if (wert - lBarwertVor.Count + 1 < lBarwertNach.Count)
                                            {
                                                barwert = lBarwertNach[wert - lBarwertVor.Count + 1];
                                            }
                                        }
                                    }
                                }
                            }

                            BT_VerlaufsEintrag deckungskapital = null;
                            // Capital follows the same scheme: the reserve alone for an immediate
                            // annuity, otherwise surrender values first and then the reserve from
                            // its position 1 onward.
                            if (hv.IstSofortbeginnend())
                            {
                                if (lDeckungskapitalGarantiert != null)
                                {
                                    if (wert < lDeckungskapitalGarantiert.Count)
                                    {
                                        deckungskapital = lDeckungskapitalGarantiert[wert];
                                    }
                                }
                            }
                            else
                            {
                                if (lRueckkaufswert != null)
                                {
                                    if (wert < lRueckkaufswert.Count)
                                    {
                                        deckungskapital = lRueckkaufswert[wert];
                                    }
                                    else
                                    {
                                        if (lDeckungskapitalGarantiert != null)
                                        {
                                            if (wert - lRueckkaufswert.Count + 1 < lDeckungskapitalGarantiert.Count)
                                            {
                                                deckungskapital = lDeckungskapitalGarantiert[wert - lRueckkaufswert.Count + 1];
                                            }
                                        }
                                    }
                                }
                            }

                            // The cell always has three parts, date;present value;capital, with an
                            // empty part wherever an entry or its value is missing, for example
                            // ";;800" when only capital exists.
                            if (barwert != null)
                            {
                                if (barwert.Termin_DateTime != null)
                                {
                                    // The date text is written only when Termin_DateTime is set.
                                    toReturn += barwert.Termin_Datum;
                                }
                            }
                            toReturn += ";";
                            if (barwert != null)
                            {
                                if (barwert.Betrag != null)
                                {
                                    // The amount is appended with its default string conversion,
                                    // without explicit formatting.
                                    toReturn += barwert.Betrag.Value;
                                }
                            }
                            toReturn += ";";
                            if (deckungskapital != null)
                            {
                                if (deckungskapital.Betrag != null)
                                {
                                    toReturn += deckungskapital.Betrag.Value;
                                }
                            }
                            return toReturn;
                        }
                        return toReturn;
                    }
                    // Column names not handled above fall through to a null result.
                    break;
            }

            return null;
        }

        #endregion
    }
}
