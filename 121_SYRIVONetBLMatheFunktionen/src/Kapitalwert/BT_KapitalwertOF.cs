/*
 * Collects the inputs for a capital value calculation through a generated input form, keeps them
 * in the TechnischeDaten key store, and shows the result that BT_KapitalwertRechner computes.
 * GetExpander builds the form from the current stored state and binds every field to GetWert and
 * SetWert. It also corrects stored values while it builds, so it writes as well as reads. SetWert
 * takes the entered values back, rounds durations to the payment interval and keeps them within
 * the calculation year. Additional payments live in the Einzahlungen and Auszahlungen lists, and
 * their form keys carry the list index, so GetExpander and SetWert must agree on that numbering.
 * ErzeugeBildschirmausgabe passes everything to the calculator, stores the present or end value
 * and returns the text to display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace SYRIVO.Net.BL.MatheFunktionen.Kapitalwert
{
    /// <summary>
    /// Scalar inputs are read and written through the private properties below, each backed by a
    /// text entry in TechnischeDaten. Additional one-off payments are kept as BT_Zahlung objects in
    /// the two lists created by the constructor.
    /// </summary>
    public class BT_KapitalwertOF : BT_MatheFunktionen

    {
        /// <summary>
        /// Keeps the given business transaction and starts with empty payment lists. Additional
        /// payments therefore exist only from SetWert calls on this instance.
        /// </summary>
        public BT_KapitalwertOF(BT_Geschaeftsvorgang daten)
        {
            this.Daten = daten;
            // Both lists must exist before GetExpander, GetWert or SetWert run, because they read
            // Count without a null check.
            this.Einzahlungen = new List<BT_Zahlung>();
            this.Auszahlungen = new List<BT_Zahlung>();
            
        }

        #region Variablen

        /// <summary>
        /// Calculation type as plain text. ErzeugeBildschirmausgabe treats "Barwert" as present
        /// value and every other value, including null, as end value. It is stored under the key
        /// "ZahlweiseKapitalwert", while the form addresses it as "BerechnungsArtKapitalwert".
        /// </summary>
        private string BerechnungsArt
        {
            get { return this.TechnischeDaten.GetWertZuSchluessel("ZahlweiseKapitalwert"); }
            set { this.TechnischeDaten.SetzeWertZuSchluessel("ZahlweiseKapitalwert", value); }
        }

        /// <summary>
        /// Year at whose end the end value is taken. It is stored under the key
        /// "BerechnungsArtKapitalwert", which is the form key of the calculation type field.
        /// GetWert and SetWert map the form key "BerechnungsjahrKapitalwert" here, so form keys and
        /// storage keys do not match one to one.
        /// </summary>
        private int? Berechnungsjahr
        {
            get
            {
                int jahr;
                // Text that is missing or not a whole number reads as null. Code below treats a
                // null year as having no upper limit.
                if (int.TryParse(this.TechnischeDaten.GetWertZuSchluessel("BerechnungsArtKapitalwert"), out jahr))
                    return jahr;
                else
                    return null;
            }
            // A null value is written through Nullable ToString as text that int.TryParse rejects,
            // so the getter returns null again.
            set { this.TechnischeDaten.SetzeWertZuSchluessel("BerechnungsArtKapitalwert", value.ToString()); }
        }

        /// <summary>
        /// Interest rate in percent, as entered in the field with unit "%". It is only stored here
        /// and passed on to the calculator.
        /// </summary>
        private decimal? Zinssatz
        {
            get
            {
                decimal zs;
                // decimal.TryParse and the setter's ToString both use the current culture. The
                // stored text therefore reads back as long as the culture stays the same.
                if (decimal.TryParse(this.TechnischeDaten.GetWertZuSchluessel("ZinssatzKapitalwert"), out zs))
                    return zs;
                else
                    return null;

            }
            // Writing null stores unparsable text instead of deleting the entry, unlike the two
            // result properties further down.
            set { this.TechnischeDaten.SetzeWertZuSchluessel("ZinssatzKapitalwert", value.ToString()); }
        }

        /// <summary>
        /// Payment mode for incoming payments. The code compares it with "keinezahlung",
        /// "einmalzahlung", "jaehrlich", "halbjaehrlich", "vierteljaehrlich" and "monatlich".
        /// </summary>
        private string EinzahlungsZahlweise
        {
            get { return this.TechnischeDaten.GetWertZuSchluessel("EinzahlungsZahlweise"); }
            set { this.TechnischeDaten.SetzeWertZuSchluessel("EinzahlungsZahlweise", value); }
        }

        /// <summary>
        /// Whole years of the incoming payment duration. EinzahlungsDauerMonat adds the remaining
        /// months, so the total in months is Jahr * 12 + Monat.
        /// </summary>
        private int? EinzahlungsDauerJahr
        {
            get
            {
                int eDauer;
                if (int.TryParse(this.TechnischeDaten.GetWertZuSchluessel("EinzahlungsDauerJahr"), out eDauer))
                    return eDauer;
                else
                    return null;
            }
            set { this.TechnischeDaten.SetzeWertZuSchluessel("EinzahlungsDauerJahr", value.ToString()); }
        }

        private int? EinzahlungsDauerMonat
        {
            get
            {
                int eDauer;
                if (int.TryParse(this.TechnischeDaten.GetWertZuSchluessel("EinzahlungsDauerMonat"), out eDauer))
                    return eDauer;
                else
                    return null;
            }
            set { this.TechnischeDaten.SetzeWertZuSchluessel("EinzahlungsDauerMonat", value.ToString()); }
        }

        /// <summary>
        /// Regular incoming payment amount. A value above 0 is one of the conditions under which
        /// GetExpander offers additional incoming payments.
        /// </summary>
        private decimal? EinzahlungsHoehe
        {
            get
            {
                decimal eh;
                if (decimal.TryParse(this.TechnischeDaten.GetWertZuSchluessel("Einzahlungshoehe"), out eh))
                    return eh;
                else
                    return null;
            }
            set { this.TechnischeDaten.SetzeWertZuSchluessel("Einzahlungshoehe", value.ToString()); }
        }

        /// <summary>
        /// Payment mode for outgoing payments, using the same texts as the incoming side, except
        /// that "keineauszahlung" means none.
        /// </summary>
        private string AuszahlungsZahlweise
        {
            get { return this.TechnischeDaten.GetWertZuSchluessel("AuszahlungsZahlweise"); }
            set { this.TechnischeDaten.SetzeWertZuSchluessel("AuszahlungsZahlweise", value); }
        }

        /// <summary>
        /// Years until outgoing payments start. Together with AuszahlungNachMonat it gives the
        /// start in months, Jahr * 12 + Monat.
        /// </summary>
        private int? AuszahlungNachJahr
        {
            get
            {
                int aNach;
                if (int.TryParse(this.TechnischeDaten.GetWertZuSchluessel("AuszahlungNachJahr"), out aNach))
                    return aNach;
                else
                    return null;
            }
            set { this.TechnischeDaten.SetzeWertZuSchluessel("AuszahlungNachJahr", value.ToString()); }
        }

        private int? AuszahlungNachMonat
        {
            get
            {
                int aNach;
                if (int.TryParse(this.TechnischeDaten.GetWertZuSchluessel("AuszahlungNachMonat"), out aNach))
                    return aNach;
                else
                    return null;
            }
            set { this.TechnischeDaten.SetzeWertZuSchluessel("AuszahlungNachMonat", value.ToString()); }
        }

        /// <summary>
        /// Whole years of the outgoing payment duration. GetExpander keeps start plus duration
        /// within Berechnungsjahr when that year is set.
        /// </summary>
        private int? AuszahlungsDauerJahr
        {
            get
            {
                int aDauer;
                if (int.TryParse(this.TechnischeDaten.GetWertZuSchluessel("AuszahlungsDauerJahr"), out aDauer))
                    return aDauer;
                else
                    return null;
            }
            set { this.TechnischeDaten.SetzeWertZuSchluessel("AuszahlungsDauerJahr", value.ToString()); }
        }

        private int? AuszahlungsDauerMonat
        {
            get
            {
                int aDauer;
                if (int.TryParse(this.TechnischeDaten.GetWertZuSchluessel("AuszahlungsDauerMonat"), out aDauer))
                    return aDauer;
                else
                    return null;
            }
            set { this.TechnischeDaten.SetzeWertZuSchluessel("AuszahlungsDauerMonat", value.ToString()); }
        }

        /// <summary>
        /// Regular outgoing payment amount. It is cleared when the payment mode is set to
        /// "keineauszahlung".
        /// </summary>
        private decimal? AuszahlungsHoehe
        {
            get
            {
                decimal ah;
                if (decimal.TryParse(this.TechnischeDaten.GetWertZuSchluessel("AuszahlungsHoehe"), out ah))
                    return ah;
                else
                    return null;
            }
            set { this.TechnischeDaten.SetzeWertZuSchluessel("AuszahlungsHoehe", value.ToString()); }
        }

        /// <summary>
        /// Last computed end value, written by ErzeugeBildschirmausgabe and read back from
        /// TechnischeDaten when the result text is built.
        /// </summary>
        private decimal? ErgebnisEndwert
        {
            get
            {
                decimal ge;
                if (decimal.TryParse(this.TechnischeDaten.GetWertZuSchluessel("ErgebnisEndwert"), out ge))
                    return ge;
                else
                    return null;
            }
            // A null result deletes the stored entry instead of writing text, so a failed
            // calculation leaves no old value behind.
            set
            {
                if (value == null)
                    this.TechnischeDaten.LoescheEintrag("ErgebnisEndwert");
                else
                    this.TechnischeDaten.SetzeWertZuSchluessel("ErgebnisEndwert", value.ToString());
            }
        }

        private decimal? ErgebnisBarwert
        {
            get
            {
                decimal gb;
                if (decimal.TryParse(this.TechnischeDaten.GetWertZuSchluessel("ErgebnisBarwert"), out gb))
                    return gb;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    this.TechnischeDaten.LoescheEintrag("ErgebnisBarwert");
                else
                    this.TechnischeDaten.SetzeWertZuSchluessel("ErgebnisBarwert", value.ToString());

            }
        }

        #endregion

        /// <summary>
        /// Builds the whole input form from the values stored at the time of the call. Which fields
        /// appear, their limits and whether they are required all depend on earlier input. The
        /// method also clears or clamps stored values that no longer fit, so calling it changes
        /// state.
        /// </summary>
        public BT_ErfassungsfeldInfo GetExpander()
        {
            // Container that every field is added to and that the method returns.
            var expander = new BT_ErfassungsfeldInfo("ExpanderKapitalwert", "Kapitalwert");
            expander.AddKennzeichen(BT_Kennzeichen.HG5);


            // Calculation type selector. The branch below compares the stored value with "Endwert"
            // and "Barwert". Any other value adds no year field and leaves Berechnungsjahr as it
            // is.
            new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "BerechnungsArtKapitalwert",
                AuswahlListe = AuswahllisteZielDerBerechnung(),
                AnzeigeText = "Berechnungsart",
                PflichtFeld = true,
                UpdateNoetig = true
            }.AddTo(expander, GetWert, SetWert);

            // Only an end value needs a target year, limited to 1..99. That year then serves as
            // the upper limit for durations, payment start and additional payment dates further
            // down.
            if (BerechnungsArt == "Endwert")
            {
                new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "BerechnungsjahrKapitalwert",
                    AnzeigeText = "am Ende von Jahr",
                    Min = 1,
                    Max = 99,
                    PflichtFeld = true,
                    UpdateNoetig = true
                }.AddTo(expander, GetWert, SetWert);

            }
            else if (BerechnungsArt == "Barwert")
            {

                // Every limit below is applied only when Berechnungsjahr is not null. Clearing it
                // here therefore switches off all year limits for the present value case.
                Berechnungsjahr = null; //aktuell kein Berechnungsjahr für Barwertberechnung benötigt Wegräumen nicht mehr benötigter Informationen

            }

            // Interest rate field. It is required, but nothing in the form depends on it.
            new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "ZinssatzKapitalwert",
                AnzeigeText = "Zinssatz",
                PflichtFeld = true,
                Einheit = "%",

            }.AddTo(expander, GetWert, SetWert);
            expander.Add(BT_ErfassungsfeldFabrik.InfoUeberschriftFett("EinzahlungenUeberschriftKapitalwert",
                "Einzahlungen"));

            // Incoming payment mode, defaulting to "keinezahlung". Its stored value decides
            // whether the duration and amount fields below are shown.
            new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "EinzahlungsZahlweise",
                AuswahlListe = AuswahllisteZahlweise("keinezahlung"),
                AnzeigeText = "Zahlweise",
                StandardWert = "keinezahlung",
                UpdateNoetig = true
            }.AddTo(expander, GetWert, SetWert);

            // A null mode or "keinezahlung" shows neither duration nor amount. SetWert clears
            // those values when "keinezahlung" is chosen.
            if (EinzahlungsZahlweise != null && EinzahlungsZahlweise != "keinezahlung")
            {
                // Every mode except a one-time payment needs a duration. It is shown as a
                // year/month group whose two parts are stored separately.
                if (EinzahlungsZahlweise != "einmalzahlung")
                {
                    var efiEinzahlungsDauerJahrMonat = new BT_ErfassungsfeldInfo<int?>
                                                                     {
                                                                         Schluessel = "EinzahlungsDauerJahrMonat",
                                                                         AnzeigeText = "Dauer in Jahren und Monaten",
                                                                         UpdateNoetig = true,
                                                                         Typ = BT_Typ.ZaJaMo
                                                                     };
                    // Duration years are limited to 99, or to Berechnungsjahr when an end year is
                    // set.
                    var efiEinzahlungsDauerJahr = new BT_ErfassungsfeldInfo<int?>
                                                                     {
                                                                         Schluessel = "EinzahlungsDauerJahr",
                                                                         UpdateNoetig = true,
                                                                         Max = 99
                                                                     };
                    if (Berechnungsjahr != null)
                        efiEinzahlungsDauerJahr.Max = (int)Berechnungsjahr;
                    // Duration months cover only the rest of a year, 0..11. Full years go into the
                    // year field.
                    var efiEinzahlungsDauerMonat = new BT_ErfassungsfeldInfo<int?>
                    {
                        Schluessel = "EinzahlungsDauerMonat",
                        UpdateNoetig = true,
                        Min = 0,
                        Max = 11
                    };


                    // The tuple only bundles group, year and month. Year and month become children
                    // of the group, and the group is added to the form at the end, after its
                    // required flag is set.
                    Tuple<BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>> efiEinzahlungsbeginn = new Tuple<BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>>(
                        efiEinzahlungsDauerJahrMonat, efiEinzahlungsDauerJahr, efiEinzahlungsDauerMonat);
                    efiEinzahlungsbeginn.Item2.AddTo(efiEinzahlungsbeginn.Item1, GetWert, SetWert);
                    efiEinzahlungsbeginn.Item3.AddTo(efiEinzahlungsbeginn.Item1, GetWert, SetWert);








                    // Both parts empty means no duration yet, so the group is marked required.
                    if (EinzahlungsDauerJahr == null && EinzahlungsDauerMonat == null)
                    {
                        efiEinzahlungsDauerJahrMonat.PflichtFeld = true; 
                    }
                    else if (((EinzahlungsDauerJahr??0) * 12) + (EinzahlungsDauerMonat??0) == 0)
                    {
                        // A total of zero months, for example 0 years and 0 months, counts as no
                        // entry. Both parts are cleared and the group becomes required again.
                        EinzahlungsDauerMonat = null;
                        EinzahlungsDauerJahr = null;
                        efiEinzahlungsDauerJahrMonat.PflichtFeld = true; 

                    }
                    else if (Berechnungsjahr != null && ((EinzahlungsDauerJahr??0) * 12) + (EinzahlungsDauerMonat??0) > ((Berechnungsjahr??0) * 12))
                    {
                        // Duration longer than the target year. For example, Berechnungsjahr 5
                        // with 6 years and 0 months gives 72 > 60 months, so the duration is cut
                        // to 5 years and 0 months and the month limit drops to 0.
                        efiEinzahlungsDauerJahr.Max = Berechnungsjahr; 
                        EinzahlungsDauerJahr = Berechnungsjahr; 
                        efiEinzahlungsDauerMonat.Max = 0; 
                        EinzahlungsDauerMonat = 0; 
                        efiEinzahlungsDauerJahrMonat.PflichtFeld = false; 

                    }
                    else
                    {
                        efiEinzahlungsDauerJahrMonat.PflichtFeld = false;
                    }

                    expander.Add(efiEinzahlungsbeginn.Item1);
                }
                else //bei Einmalzahlung nicht mehr benötigte Informationen löschen (kann nur passieren, wenn Zahlweise anders war und in der gleichen Sitzung geändert wurde)
                {
                    // A one-time payment has no duration, so stored duration parts are removed.
                    // This stops them from enabling the additional payments section below.
                    if (EinzahlungsDauerJahr != null || EinzahlungsDauerMonat != null)
                    {
                        EinzahlungsDauerMonat = null;
                        EinzahlungsDauerJahr = null;

                    }
                }

                // Amount of the regular incoming payment. It is required whenever a payment mode
                // other than "keinezahlung" is chosen.
                new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "Einzahlungshoehe",
                    AnzeigeText = "Betrag",
                    PflichtFeld = true,
                    UpdateNoetig = true,
                    Einheit = "EUR"
                }.AddTo(expander, GetWert, SetWert);

                ;
            }

            // Additional incoming payments are offered only after a positive amount or any
            // duration part has been stored.
            if ((EinzahlungsHoehe != null && EinzahlungsHoehe > 0) || EinzahlungsDauerJahr != null || EinzahlungsDauerMonat != null) //weitere Einzahlungen
            {
                // Runs one step more than there are payments. With 2 stored payments, rows 0 and 1
                // get amount and date, and row 2 gets only an amount field. Entering a value there
                // makes SetWert append a new payment.
                for (int i = 0; i <= Einzahlungen.Count; i++)
                {
                    expander.Add(
                        BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe(
                            "ZusEinzahlungenUeberschriftKapital" + i, "weitere Einzahlung:"));
                    new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "EinzahlungsBetrag" + i,
                        AnzeigeText = "Betrag",
                        Einheit = "EUR",
                        UpdateNoetig = true
                    }.AddTo(expander, GetWert, SetWert);

                    // Only existing payments get a date group. The spare last row has none, so a
                    // date can be entered only once its payment exists.
                    if (i != Einzahlungen.Count)
                    {
                        // The group key "efiEinzahlungsDatum" + i carries the list index. GetWert
                        // and SetWert parse it back with Convert.ToInt32, so the numbering here
                        // must match the list order.
                        var de = BT_MatheFunktionen.GetEfiBeitragszahlungsdauer("efiEinzahlungsDatum" + i,
                                                                               "efiEinzahlungJahr",
                                                                               "efiEinzahlungMonat");
                        de.Item2.AnzeigeText = "Jahr";
                        de.Item3.AnzeigeText = "Monat";
                        de.Item3.Max = 11;


                        // With an end year set, payment years are limited to that year, and
                        // whatever lower bound the helper set on the month field is removed.
                        if (Berechnungsjahr != null)
                        {
                            de.Item2.Max = Berechnungsjahr;
                            de.Item3.Min = null;
                            // i is always below Count in this branch, so the list is not empty.
                            // Only the date of an existing entry is inspected.
                            if (Einzahlungen != null && Einzahlungen.Count > 0 && Einzahlungen[i].ZahlungsDatum != null)
                            {
                                if (Einzahlungen[i].ZahlungsDatum.Item1 != null)
                                {
                                    int? w = Einzahlungen[i].ZahlungsDatum.Item1;
                                    if (Berechnungsjahr < w) { de.Item1.Max = Berechnungsjahr; }
                                    // A payment dated in the target year itself keeps its year but
                                    // loses its month, so it is never placed after the end of that
                                    // year. The stored tuple is replaced, not only the field
                                    // limit.
                                    if (Berechnungsjahr == w && Einzahlungen[i].ZahlungsDatum.Item2 != null) { if (Einzahlungen[i].ZahlungsDatum.Item2 != null)  Einzahlungen[i].ZahlungsDatum = new Tuple<int?, int?>(Einzahlungen[i].ZahlungsDatum.Item1, null); }
                                }
                            }
                        }
                        // Year and month become children of the date group. SetWert reads them
                        // from the group's KindInfos.
                        de.Item2.AddTo(de.Item1, GetWert, SetWert);
                        de.Item3.AddTo(de.Item1, GetWert, SetWert);
                        // A missing date, two null parts, or year 0 with month 0 all count as no
                        // date, and the group is marked required.
                        if (Einzahlungen[i].ZahlungsDatum == null
                            || (Einzahlungen[i].ZahlungsDatum.Item1 == null
                                && Einzahlungen[i].ZahlungsDatum.Item2 == null)
                            || (Einzahlungen[i].ZahlungsDatum.Item1 == 0
                                && Einzahlungen[i].ZahlungsDatum.Item2 == 0))
                        {
                            de.Item1.PflichtFeld = true;
                        }
                        else
                        {
                            de.Item1.PflichtFeld = false;
                        }
                        expander.Add(de.Item1);
                    }
                }
            }
            // Outgoing payments follow the same pattern as incoming ones: mode, start, duration,
            // amount, then additional payments.
            expander.Add(BT_ErfassungsfeldFabrik.InfoUeberschriftFett("AuszahlungenUeberschriftKapitalwert",
                                                                      "Auszahlungen"));

            // Unlike the incoming mode, this selector is required. Its default is
            // "keineauszahlung".
            new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "AuszahlungsZahlweise",
                AuswahlListe = AuswahllisteZahlweise("keineauszahlung"),
                AnzeigeText = "Zahlweise",
                StandardWert = "keineauszahlung",
                PflichtFeld = true,
                UpdateNoetig = true
            }.AddTo(expander, GetWert, SetWert);

            // Start and amount are shown for every payout mode except "keineauszahlung". Duration
            // is added further down only for modes other than a one-time payment.
            if (AuszahlungsZahlweise != null && AuszahlungsZahlweise != "keineauszahlung")
            {

               
                       // Group for the time until payouts start. Like the durations, it is stored
                       // as separate year and month parts.
                       var efiAuszahlungsbeginnJahrMonat = new BT_ErfassungsfeldInfo<int?>
                       {
                           Schluessel = "AuszahlungNachJahrMonat",
                           AnzeigeText = "Auszahlung nach Jahren und Monaten",                                                                   
                           UpdateNoetig = true,
                            Typ = BT_Typ.ZaJaMo
                       };
                       var efiAuszahlungsbeginnJahr = new BT_ErfassungsfeldInfo<int?>
                                                   {Schluessel = "AuszahlungNachJahr",
                                                 
                                                       UpdateNoetig = true,
                                                       Max = 99
                                                   };
                        // The start year is limited to the target year only when that year is
                        // positive. Otherwise the fixed limit of 99 stays.
                        if (Berechnungsjahr != null)
                    {
                        if (Berechnungsjahr > 0) efiAuszahlungsbeginnJahr.Max = Berechnungsjahr;

                    }

                       var efiAuszahlungsbeginnMonat = new BT_ErfassungsfeldInfo<int?>
                                                   {Schluessel = "AuszahlungNachMonat",  Min = 0,
                                                      UpdateNoetig = true,
                                                     Max = 11
                                                   };
                    // If payouts start in the target year, no months may be added. For example,
                    // Berechnungsjahr 8 and start year 8 with month 4 sets the month to 0. Null
                    // counts as 0 on both sides.
                    if (Berechnungsjahr != null)
                    {
                        
                        if ((Berechnungsjahr ?? 0) == (AuszahlungNachJahr ?? 0)) { efiAuszahlungsbeginnMonat.Max = 0; AuszahlungNachMonat = 0; }
                        
                    }

                    // The empty branch leaves a start with no entry untouched. Only an entered
                    // start is corrected on the next line.
                    if (AuszahlungNachJahr == null && AuszahlungNachMonat == null) { }
                    else
                    {
                        // A one-time payout at month 0 is moved to month 1. This runs before the
                        // required check below, so for "einmalzahlung" a start of 0 years and 0
                        // months is never cleared.
                        if (AuszahlungsZahlweise == "einmalzahlung" && (((AuszahlungNachJahr ?? 0) * 12) + (AuszahlungNachMonat ?? 0)) == 0) AuszahlungNachMonat = 1;
                    }

                    // Same bundling as for the incoming duration. The group is added to the form
                    // only after its required flag is set below.
                    Tuple<BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>> efiAuszahlungsbeginn = new Tuple<BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>>(
                       efiAuszahlungsbeginnJahrMonat, efiAuszahlungsbeginnJahr, efiAuszahlungsbeginnMonat);
                    efiAuszahlungsbeginn.Item2.AddTo(efiAuszahlungsbeginn.Item1, GetWert, SetWert);
                    efiAuszahlungsbeginn.Item3.AddTo(efiAuszahlungsbeginn.Item1, GetWert, SetWert);

                    // A missing start, or one that totals zero months for regular payout modes,
                    // makes the start group required again.
                    if (AuszahlungNachJahr == null && AuszahlungNachMonat == null)
                    {
                        efiAuszahlungsbeginnJahrMonat.PflichtFeld = true; // Tuple<null,null>

                    }
                    else if (((AuszahlungNachJahr ?? 0) * 12) + (AuszahlungNachMonat ?? 0) == 0)
                    {
                        AuszahlungNachMonat = null;
                        AuszahlungNachJahr = null;
                        efiAuszahlungsbeginnJahrMonat.PflichtFeld = true; // Tuple<null,null>
                    }
                    else
                    {
                        efiAuszahlungsbeginnJahrMonat.PflichtFeld = false;
                    }

                    expander.Add(efiAuszahlungsbeginn.Item1);

                
                // Regular payout modes also need a duration. It is limited so that start plus
                // duration stays within the target year.
                if (AuszahlungsZahlweise != "einmalzahlung")
                {
                    var efiAuszahlungsDauerJahrMonat = new BT_ErfassungsfeldInfo<int?>
                    {
                        Schluessel = "AuszahlungsDauerJahrMonat",
                        AnzeigeText = "Dauer in Jahren und Monaten",
                        UpdateNoetig = true,
                        Typ = BT_Typ.ZaJaMo
                    };
                    var efiAuszahlungsDauerJahr = new BT_ErfassungsfeldInfo<int?>
                                                  {Schluessel = "AuszahlungsDauerJahr",
                             
                                                      UpdateNoetig = true,
                                                      Max = 99
                                                  };
                    var efiAuszahlungsDauerMonat = new BT_ErfassungsfeldInfo<int?>
                                                   {Schluessel = "AuszahlungsDauerMonat",
                                                       
                                                       UpdateNoetig = true,
                                                       Min = 0,
                                                       Max = 11
                                                   };
                 

                    // All duration limits below apply only with an end year. Without one, only the
                    // fixed limits of 99 years and 11 months remain.
                    if (Berechnungsjahr != null)
                    {
                        // pm is used only as a divisor of 12, giving the month step 12 / pm. For
                        // example, pm = 4 gives steps of 3 months.
                        int pm = BT_MatFkt.WandleInAnzahl(AuszahlungsZahlweise);
                        efiAuszahlungsDauerJahr.Max = Berechnungsjahr;

                        if ((AuszahlungsDauerJahr ?? 0) + (AuszahlungNachJahr ?? 0) > (Berechnungsjahr ?? 0))
                        {
                            efiAuszahlungsDauerJahr.Max = ((Berechnungsjahr ?? 0) - (AuszahlungNachJahr ?? 0));
                        }

                        // Months from zero to the end of the payouts. A null duration month counts
                        // as -1. For example, start 2 years 3 months plus 7 years gives 27 + 84 -
                        // 1 = 110.
                        int gesamtmonate = ((AuszahlungNachJahr ?? 0) * 12) + (AuszahlungNachMonat ?? 0) + ((AuszahlungsDauerJahr ?? 0) * 12) + (AuszahlungsDauerMonat ?? -1) ;

                        // Months left between payout start and the end of the target year, never
                        // below 0. For example, Berechnungsjahr 10 with start 2 years 3 months
                        // gives 120 - 27 = 93.
                        int mögmonate = ((Berechnungsjahr ?? 0) * 12) - ((AuszahlungNachJahr ?? 0) * 12) - (AuszahlungNachMonat ?? 0);
                        if (mögmonate < 0) mögmonate = 0;
                        // These limits replace the ones set just above. For 93 remaining months
                        // this gives 7 years, and the next line gives 93 - 84 - 1 = 8 months.
                        efiAuszahlungsDauerJahr.Max = (int) (Math.Floor((decimal)mögmonate / 12));
                        // When the remaining months are a multiple of 12, for example 96, this
                        // gives -1. The range check further down then turns that into 11.
                        efiAuszahlungsDauerMonat.Max = (int) (mögmonate - ((decimal)(efiAuszahlungsDauerJahr.Max??0) * 12) - 1);

                        // The duration reaches or passes the end of the target year. For example,
                        // start 2 years 3 months and duration 7 years 9 months gives 27 + 93 =
                        // 120, which is at least 120.
                        if (gesamtmonate >= ((Berechnungsjahr ?? 0) * 12))
                        {
                            // A month limit above 0 but shorter than one payment step is set to 0.
                            // For example, with pm = 2 the step is 6, so a limit of 4 becomes 0.
                            if ((efiAuszahlungsDauerMonat.Max??0) > 0 && (efiAuszahlungsDauerMonat.Max??0) < (12/pm)) efiAuszahlungsDauerMonat.Max = 0;
                            
                            // Stored duration years above the computed limit are cut to that
                            // limit.
                            if ((AuszahlungsDauerJahr??0) > (efiAuszahlungsDauerJahr.Max??0)) AuszahlungsDauerJahr = efiAuszahlungsDauerJahr.Max; 
                            
                        }
                        // Stored months above the limit are lowered to it, but not below 0. In the
                        // example with limit 8, a month value of 9 becomes 8.
                        if (AuszahlungsDauerMonat != null)
                        {
                            if ((int)AuszahlungsDauerMonat > (int)efiAuszahlungsDauerMonat.Max) AuszahlungsDauerMonat = Math.Max(0, (int)efiAuszahlungsDauerMonat.Max);
                        }
                        // Months above one step are rounded down to whole steps. With pm = 4,
                        // month 8 gives 8 / 3 = 2, then 2 * 12 / 4 = 6.
                        if (AuszahlungsDauerMonat != null)
                        {
                            if (AuszahlungsDauerMonat > (12 / pm))
                            {
                                if (AuszahlungsDauerMonat != null)
                                    AuszahlungsDauerMonat = ((int)AuszahlungsDauerMonat / (12 / pm)) * 12 / pm;
                                // The total is recomputed with the rounded months. In the example,
                                // 27 + 84 + 6 = 117 < 120, so the month limit opens back up to 11.
                                gesamtmonate = ((AuszahlungNachJahr ?? 0) * 12) + (AuszahlungNachMonat ?? 0) +
                                               ((AuszahlungsDauerJahr ?? 0) * 12) + (AuszahlungsDauerMonat ?? -1);
                                if (gesamtmonate < ((Berechnungsjahr ?? 0) * 12))
                                {
                                    efiAuszahlungsDauerMonat.Max = 11;
                                }
                                else
                                {
                                    efiAuszahlungsDauerMonat.Max = AuszahlungsDauerMonat;
                                }
                            }
                        }
                        // Keeps the month limit inside 0..11 after the arithmetic above, for
                        // example the -1 from a remaining time that is a multiple of 12.
                        if ((efiAuszahlungsDauerMonat.Max ?? 0) < 0 || (efiAuszahlungsDauerMonat.Max ?? 0) > 11) efiAuszahlungsDauerMonat.Max = 11;
                        // A duration of 0 years and 0 months counts as no entry, so both parts are
                        // cleared and the group below becomes required.
                        if (AuszahlungsDauerMonat == 0)
                        {
                            if (AuszahlungsDauerJahr == 0)
                            {
                                AuszahlungsDauerJahr = null;
                                AuszahlungsDauerMonat = null;
                            }
                        }
                    }

                    Tuple<BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>> efiAuszahlungsDauer = new Tuple<BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>>(
                        efiAuszahlungsDauerJahrMonat, efiAuszahlungsDauerJahr, efiAuszahlungsDauerMonat);
                    efiAuszahlungsDauer.Item2.AddTo(efiAuszahlungsDauer.Item1, GetWert, SetWert);
                    efiAuszahlungsDauer.Item3.AddTo(efiAuszahlungsDauer.Item1, GetWert, SetWert);

                    // No duration, or zero in one part with the other empty, makes the duration
                    // group required.
                    if ((AuszahlungsDauerJahr == null && AuszahlungsDauerMonat == null) || (AuszahlungsDauerJahr == 0 && AuszahlungsDauerMonat == null))
                    {
                        efiAuszahlungsDauerJahrMonat.PflichtFeld = true;
                    }
                    else if ((AuszahlungsDauerJahr == null && AuszahlungsDauerMonat == 0))
                    {
                        efiAuszahlungsDauerJahrMonat.PflichtFeld = true;
                    }
                    else
                    {
                        efiAuszahlungsDauerJahrMonat.PflichtFeld = false;
                    }
                    expander.Add(efiAuszahlungsDauer.Item1);
                }

                // Amount of the regular payout. Its value, along with the start parts, enables the
                // additional payouts below.
                new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "AuszahlungsHoehe",
                    AnzeigeText = "Betrag",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    Einheit = "EUR"
                }.AddTo(expander, GetWert, SetWert);

                ;
            }
            // Unlike the incoming side, additional payouts depend on amount and start, not on
            // duration.
            if ((this.AuszahlungsHoehe != null && this.AuszahlungsHoehe > 0) || this.AuszahlungNachJahr != null || this.AuszahlungNachMonat != null)
            {
                // Same layout as the incoming loop: one row per existing payout plus a spare
                // amount-only row at index Count for adding a new one.
                for (int i = 0; i <= Auszahlungen.Count; i++)
                {
                    expander.Add(
                        BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe(
                            "ZusAuszahlungenUeberschriftKapital" + i, "weitere Auszahlung:"));
                    new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "AuszahlungsBetrag" + i,
                        AnzeigeText = "Betrag",
                        Einheit = "EUR",
                        UpdateNoetig = true
                    }.AddTo(expander, GetWert, SetWert);

                    if (i != Auszahlungen.Count)
                    {
                        var de = BT_MatheFunktionen.GetEfiBeitragszahlungsdauer("efiAuszahlungsDatum" + i,
                                                                               "efiAuszahlungJahr",
                                                                               "efiAuszahlungMonat");
                        de.Item2.AnzeigeText = "Jahr";
                        de.Item3.AnzeigeText = "Monat";
                        de.Item3.Max = 11;


                        // With an end year, payout years are limited to it. Unlike the incoming
                        // side, the month field's lower bound is left as the helper set it.
                        if (Berechnungsjahr != null)
                        {
                            de.Item2.Max = Berechnungsjahr;
                            if (Auszahlungen != null && Auszahlungen.Count > 0 &&
                                Auszahlungen[i].ZahlungsDatum != null)
                            {
                                if (Auszahlungen[i].ZahlungsDatum.Item1 != null)
                                {
                                    int? w = Auszahlungen[i].ZahlungsDatum.Item1;
                                    if ((int)Berechnungsjahr < w) { de.Item2.Max = Berechnungsjahr; }
                                    // A payout dated in the target year loses its month, so it
                                    // stays at the end of that year at the latest.
                                    if ((int)Berechnungsjahr == w && Auszahlungen[i].ZahlungsDatum.Item2 != null) { if (Auszahlungen[i].ZahlungsDatum.Item2 != null) Auszahlungen[i].ZahlungsDatum = new Tuple<int?, int?>(Auszahlungen[i].ZahlungsDatum.Item1, null); }
                                }
                            }
                        }
                        de.Item2.AddTo(de.Item1, GetWert, SetWert);
                        de.Item3.AddTo(de.Item1, GetWert, SetWert);
                        // A missing date, two null parts, or year 0 with month 0 mark the date
                        // group as required.
                        if (Auszahlungen[i].ZahlungsDatum == null
                            || (Auszahlungen[i].ZahlungsDatum.Item1 == null &&
                                Auszahlungen[i].ZahlungsDatum.Item2 == null)
                            || (Auszahlungen[i].ZahlungsDatum.Item1 == 0 && Auszahlungen[i].ZahlungsDatum.Item2 == 0))
                        {
                            de.Item1.PflichtFeld = true;
                        }
                        else
                        {
                            de.Item1.PflichtFeld = false;
                        }
                        expander.Add(de.Item1);
                    }
                }
            }

            // The caller gets the finished container. Values corrected above are already stored
            // and will be read back through GetWert.
            return expander;
        }


        #region Eingabefeldbehandlung

        /// <summary>
        /// Returns the current value for a field key. Indexed keys for additional payments are
        /// matched by prefix, and all other keys by exact name in the final switch. An index beyond
        /// the list returns null, which is how the spare row shows as empty.
        /// </summary>
        public object GetWert(BT_ErfassungsfeldInfo efi)
        {

            // The prefix tests must come before the switch, because keys like "EinzahlungsBetrag2"
            // do not match any exact case. Convert.ToInt32 throws a FormatException if the text
            // after the prefix is not a number.
            if (efi.Schluessel.StartsWith("EinzahlungsBetrag"))
            {
                // "EinzahlungsBetrag2" yields index 2.
                int objektIndex = Convert.ToInt32(efi.Schluessel.Substring("EinzahlungsBetrag".Length));

                if (this.Einzahlungen.Count > objektIndex)
                {
                    return this.Einzahlungen[objektIndex].ZahlungsBetrag;
                }
                return null;


            }
            // The whole date group returns the payment's (year, month) tuple, which may be null.
            if (efi.Schluessel.StartsWith("efiEinzahlungsDatum"))

            {
                int objektIndex =
                    Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungsDatum".Length));

                if (this.Einzahlungen.Count > objektIndex)
                {
                    return this.Einzahlungen[objektIndex].ZahlungsDatum;

                }
                return null;


            }
            if (efi.Schluessel.StartsWith("efiEinzahlungJahr"))

            {
                // A child key is expected as the prefix, then text as long as
                // "efiEinzahlungsDatum", then the index. For example, "efiEinzahlungJahr" +
                // "efiEinzahlungsDatum3" is reduced by both Substring calls to "3".
                int objektIndex =
                    Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungJahr".Length).Substring("efiEinzahlungsDatum".Length));

                if (this.Einzahlungen.Count > objektIndex && this.Einzahlungen[objektIndex].ZahlungsDatum != null)
                {
                    return this.Einzahlungen[objektIndex].ZahlungsDatum.Item1;

                }
                return null;


            }
            // This branch has no return of its own when the index or date is missing. Control then
            // falls through the later tests and ends at the final return null.
            if (efi.Schluessel.StartsWith("efiEinzahlungMonat"))

            {
                int objektIndex =
                    Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungMonat".Length).Substring("efiEinzahlungsDatum".Length));

                if (this.Einzahlungen.Count > objektIndex && this.Einzahlungen[objektIndex].ZahlungsDatum != null)
                {
                    return this.Einzahlungen[objektIndex].ZahlungsDatum.Item2;

                }
            }
            // Outgoing payments use the same prefixes and index rules as the incoming ones above.
            if (efi.Schluessel.StartsWith("AuszahlungsBetrag"))
            {
                int objektIndex = Convert.ToInt32(efi.Schluessel.Substring("AuszahlungsBetrag".Length));

                if (this.Auszahlungen.Count > objektIndex)
                {
                    return this.Auszahlungen[objektIndex].ZahlungsBetrag;
                }
                return null;


            }
            if (efi.Schluessel.StartsWith("efiAuszahlungsDatum"))

            {
                int objektIndex =
                    Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungsDatum".Length));

                if (this.Auszahlungen.Count > objektIndex)
                {
                    return this.Auszahlungen[objektIndex].ZahlungsDatum;

                }
                return null;


            }
            // Same double Substring as for incoming years: prefix, then text as long as
            // "efiAuszahlungsDatum", then the index.
            if (efi.Schluessel.StartsWith("efiAuszahlungJahr"))

            {
                int objektIndex =
                    Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungJahr".Length).Substring("efiAuszahlungsDatum".Length));

                if (this.Auszahlungen.Count > objektIndex && this.Auszahlungen[objektIndex].ZahlungsDatum != null)
                {
                    return this.Auszahlungen[objektIndex].ZahlungsDatum.Item1;

                }
                return null;


            }
            // The else below attaches only to this test. Every earlier prefix branch either
            // returns or reaches this if on its way down.
            if (efi.Schluessel.StartsWith("efiAuszahlungMonat"))

            {
                int objektIndex =
                    Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungMonat".Length).Substring("efiAuszahlungsDatum".Length));

                if (this.Auszahlungen.Count > objektIndex && this.Auszahlungen[objektIndex].ZahlungsDatum != null)
                {
                    return this.Auszahlungen[objektIndex].ZahlungsDatum.Item2;

                }

            }
            else

                switch (efi.Schluessel)
                {


                    // The form key "BerechnungsArtKapitalwert" is answered from BerechnungsArt,
                    // whose storage key is "ZahlweiseKapitalwert".
                    case "BerechnungsArtKapitalwert":
                        return BerechnungsArt;

                    // The form key "BerechnungsjahrKapitalwert" is answered from the property
                    // stored under "BerechnungsArtKapitalwert".
                    case "BerechnungsjahrKapitalwert":
                        return this.Berechnungsjahr;

                    case "ZinssatzKapitalwert":
                        return this.Zinssatz;

                    case "EinzahlungsZahlweise":
                        return this.EinzahlungsZahlweise;

                    case "EinzahlungsDauerJahr":
                        return this.EinzahlungsDauerJahr;

                    case "EinzahlungsDauerMonat":
                        return this.EinzahlungsDauerMonat;

                    case "Einzahlungshoehe":
                        return this.EinzahlungsHoehe;

                    case "AuszahlungsZahlweise":
                        return this.AuszahlungsZahlweise;

                    case "AuszahlungNachJahr":
                        return this.AuszahlungNachJahr;

                    case "AuszahlungNachMonat":
                        return this.AuszahlungNachMonat;

                    case "AuszahlungsDauerJahr":
                        return this.AuszahlungsDauerJahr;

                    case "AuszahlungsDauerMonat":
                        return this.AuszahlungsDauerMonat;

                    case "AuszahlungsHoehe":
                        return this.AuszahlungsHoehe;


                }


            // Reached for unknown keys and for missing indexed entries.
            return null;
        }

        /// <summary>
        /// Takes back all values of a form. Only the top-level children of the given container are
        /// visited. Grouped fields such as durations and payment dates are handled through their
        /// group's KindInfos. Payments whose amount is cleared are removed only at the very end.
        /// </summary>
        public void SetWert(BT_ErfassungsfeldInfo efiExpander)
        {
            // Each branch tests one prefix. Group keys like "EinzahlungsDauerJahrMonat" are
            // checked before the exact-name switch, so their children are never handled twice.
            foreach (BT_ErfassungsfeldInfo efi in efiExpander.KindInfos)
            {

                if (efi.Schluessel.StartsWith("EinzahlungsBetrag"))
                {
                    // The index comes from the key GetExpander built, for example
                    // "EinzahlungsBetrag0" gives 0.
                    int objektIndex = Convert.ToInt32(efi.Schluessel.Substring("EinzahlungsBetrag".Length));
                    if (this.Einzahlungen.Count > objektIndex)
                    {
                        decimal? wert = BT_DMSchnittstelleErweiterungen.WertDezimal(efi);
                        // An amount cleared or set to 0 deletes the payment, so the list holds
                        // only non-zero amounts. Removal happens after all fields are taken, so
                        // keys built by the current form keep pointing to their entries.
                        if (wert == null || wert == (decimal)0.0)
                        {
                            this.Einzahlungen[objektIndex].ZahlungsBetrag = null;
                            continue;
                        }
                        this.Einzahlungen[objektIndex].ZahlungsBetrag = wert;
                    }
                    else
                    {
                        // The spare row's index equals Count, so a non-null value there appends a
                        // new payment. It then receives that index for the next GetExpander run.
                        if (BT_DMSchnittstelleErweiterungen.WertDezimal(efi) != null)
                        {
                            BT_Zahlung neueZahlung = new BT_Zahlung { ZahlungsBetrag = BT_DMSchnittstelleErweiterungen.WertDezimal(efi) };
                            this.Einzahlungen.Add(neueZahlung);
                        }
                    }
                }
                else if (efi.Schluessel.StartsWith("efiEinzahlungsDatum"))

                {
                    // Only existing payments can get a date. The spare row has no date group.
                    int objektIndex =
                        Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungsDatum".Length));
                    if (this.Einzahlungen.Count > objektIndex)
                    {
                        // The year and month children are found by prefix. The as cast gives null
                        // if a child has another type, and that null is handled like a missing
                        // field.
                        BT_ErfassungsfeldInfo<int?> efiJahr = efi.KindInfos.FirstOrDefault(x => x.Schluessel.StartsWith("efiEinzahlungJahr")) as BT_ErfassungsfeldInfo<int?>;
                        BT_ErfassungsfeldInfo<int?> efiMonat = efi.KindInfos.FirstOrDefault(x => x.Schluessel.StartsWith("efiEinzahlungMonat")) as BT_ErfassungsfeldInfo<int?>;
                        // Entered parts replace the stored ones, and a missing part keeps the
                        // stored value. For example, year 4 with an empty month and a stored (2,
                        // 6) gives (4, 6).
                        if (efiJahr != null && efiJahr.Wert != null)
                        {
                            if (efiMonat != null && efiMonat.Wert != null)
                            {
                                this.Einzahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(efiJahr.Wert, efiMonat.Wert);
                            }
                            else
                            {
                                // No stored date yet, so the missing month stays null.
                                if (this.Einzahlungen[objektIndex].ZahlungsDatum != null)
                                {
                                    this.Einzahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(
                                        efiJahr.Wert, this.Einzahlungen[objektIndex].ZahlungsDatum.Item2);
                                }
                                else
                                {
                                    this.Einzahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(
                                        efiJahr.Wert, null);
                                }
                            }
                        }
                        else if (efiMonat != null && efiMonat.Wert != null)
                        {
                            if (this.Einzahlungen[objektIndex].ZahlungsDatum != null)
                            {
                                this.Einzahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(this.Einzahlungen[objektIndex].ZahlungsDatum.Item1, efiMonat.Wert);
                            }
                            else
                            {
                                this.Einzahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(null, efiMonat.Wert);
                            }

                        }
                        else if (this.Einzahlungen[objektIndex].ZahlungsDatum != null)
                        {
                            // Both values empty but a date stored: if the year field exists, only
                            // the year is cleared and the month kept. The month is cleared only
                            // when there is no year field.
                            if (efiJahr != null) this.Einzahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(null, this.Einzahlungen[objektIndex].ZahlungsDatum.Item2);
                            else if (efiMonat != null) this.Einzahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(this.Einzahlungen[objektIndex].ZahlungsDatum.Item1, null);
                        }

                    }

                }
                else if (efi.Schluessel.StartsWith("efiEinzahlungJahr"))

                {
                    // Handles a year field that appears directly in the container rather than
                    // inside a date group. It keeps the stored month.
                    int objektIndex =
                        Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungJahr".Length).Substring("efiEinzahlungsDatum".Length));
                    if (this.Einzahlungen.Count > objektIndex)
                    {
                        int? wert = BT_DMSchnittstelleErweiterungen.WertZahl(efi);
                        if (wert != null)
                        {
                            // Builds the new tuple from the stored month, so this step expects a
                            // date to be stored already.
                            this.Einzahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(wert, this.Einzahlungen[objektIndex].ZahlungsDatum.Item2);
                        }
                    }

                }
                else if (efi.Schluessel.StartsWith("efiEinzahlungMonat"))

                {
                    int objektIndex =
                        Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungMonat".Length).Substring("efiEinzahlungsDatum".Length));
                    if (this.Einzahlungen.Count > objektIndex)
                    {
                        int? wert = BT_DMSchnittstelleErweiterungen.WertZahl(efi);
                        if (wert != null)
                        {
                            this.Einzahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(this.Einzahlungen[objektIndex].ZahlungsDatum.Item1, wert);
                        }
                    }

                }
                else if (efi.Schluessel.StartsWith("AuszahlungsBetrag"))
                {
                    // Outgoing amounts follow the same rules as incoming ones: index from the key,
                    // null or 0 clears the amount, and the spare row appends.
                    int objektIndex = Convert.ToInt32(efi.Schluessel.Substring("AuszahlungsBetrag".Length));
                    if (this.Auszahlungen.Count > objektIndex)
                    {
                        decimal? wert = BT_DMSchnittstelleErweiterungen.WertDezimal(efi);
                        // A cleared amount sets the payment to null, and it is removed after the
                        // loop. Indices of the other fields in this pass stay valid.
                        if (wert == null || wert == (decimal)0.0)
                        {
                            this.Auszahlungen[objektIndex].ZahlungsBetrag = null;
                            continue;
                        }
                        this.Auszahlungen[objektIndex].ZahlungsBetrag = wert;
                    }
                    else
                    {
                        // Any non-null value in the spare row creates a new payout.
                        if (BT_DMSchnittstelleErweiterungen.WertDezimal(efi) != null)
                        {
                            BT_Zahlung neueZahlung = new BT_Zahlung { ZahlungsBetrag = BT_DMSchnittstelleErweiterungen.WertDezimal(efi) };
                            this.Auszahlungen.Add(neueZahlung);
                        }
                    }
                }
                else if (efi.Schluessel.StartsWith("efiAuszahlungsDatum"))

                {
                    // Outgoing dates are merged the same way as incoming ones: entered parts win
                    // and missing parts keep the stored value.
                    int objektIndex =
                        Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungsDatum".Length));
                    if (this.Auszahlungen.Count > objektIndex)
                    {
                        BT_ErfassungsfeldInfo<int?> efiJahr = efi.KindInfos.FirstOrDefault(x => x.Schluessel.StartsWith("efiAuszahlungJahr")) as BT_ErfassungsfeldInfo<int?>;
                        BT_ErfassungsfeldInfo<int?> efiMonat = efi.KindInfos.FirstOrDefault(x => x.Schluessel.StartsWith("efiAuszahlungMonat")) as BT_ErfassungsfeldInfo<int?>;
                        if (efiJahr != null && efiJahr.Wert != null)
                        {
                            if (efiMonat != null && efiMonat.Wert != null)
                            {
                                this.Auszahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(efiJahr.Wert, efiMonat.Wert);
                            }
                            else
                            {
                                if (this.Auszahlungen[objektIndex].ZahlungsDatum != null)
                                {
                                    this.Auszahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(
                                        efiJahr.Wert, this.Auszahlungen[objektIndex].ZahlungsDatum.Item2);
                                }
                                else
                                {
                                    this.Auszahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(
                                        efiJahr.Wert, null);
                                }
                            }
                        }
                        else if (efiMonat != null && efiMonat.Wert != null)
                        {
                            if (this.Auszahlungen[objektIndex].ZahlungsDatum != null)
                            {
                                this.Auszahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(this.Auszahlungen[objektIndex].ZahlungsDatum.Item1, efiMonat.Wert);
                            }
                            else
                            {
                                this.Auszahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(null, efiMonat.Wert);
                            }

                        }
                        else if (this.Auszahlungen[objektIndex].ZahlungsDatum != null)
                        {
                            // As on the incoming side, empty fields clear the year when a year
                            // field exists, otherwise the month.
                            if (efiJahr != null) this.Auszahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(null, this.Auszahlungen[objektIndex].ZahlungsDatum.Item2);
                            else if (efiMonat != null) this.Auszahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(this.Auszahlungen[objektIndex].ZahlungsDatum.Item1, null);
                        }
                    }

                }
                else if (efi.Schluessel.StartsWith("efiAuszahlungJahr"))

                {
                    // Direct year field outside a date group. It keeps the stored month and
                    // expects a stored date.
                    int objektIndex =
                        Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungJahr".Length).Substring("efiAuszahlungsDatum".Length));
                    if (this.Auszahlungen.Count > objektIndex)
                    {
                        int? wert = BT_DMSchnittstelleErweiterungen.WertZahl(efi);
                        if (wert != null)
                        {
                            this.Auszahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(wert, this.Auszahlungen[objektIndex].ZahlungsDatum.Item2);
                        }
                    }

                }
                else if (efi.Schluessel.StartsWith("efiAuszahlungMonat"))

                {
                    int objektIndex =
                        Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungMonat".Length).Substring("efiAuszahlungsDatum".Length));
                    if (this.Auszahlungen.Count > objektIndex)
                    {
                        int? wert = BT_DMSchnittstelleErweiterungen.WertZahl(efi);
                        if (wert != null)
                        {
                            this.Auszahlungen[objektIndex].ZahlungsDatum = new Tuple<int?, int?>(this.Auszahlungen[objektIndex].ZahlungsDatum.Item1, wert);
                        }
                    }

                }
                else

                    if (efi.Schluessel.StartsWith("EinzahlungsDauerJahrMonat"))
                    {

                        // The year is stored before the month is handled. Rounding and the target
                        // year check below use the year of this same pass, which works because
                        // GetExpander adds the year child before the month child.
                        foreach (var info in efi.KindInfos)
                        {
                            if (info.Schluessel == "EinzahlungsDauerJahr")
                            {
                                EinzahlungsDauerJahr = BT_DMSchnittstelleErweiterungen.WertZahl(info);
                            }
                            // Months are rounded up to a whole payment interval for the chosen
                            // mode. Zero or null is taken as it is.
                            if (info.Schluessel == "EinzahlungsDauerMonat")
                            {
                                EinzahlungsDauerMonat = BT_DMSchnittstelleErweiterungen.WertZahl(info);
                                // Only non-zero months are adjusted. Modes other than those listed
                                // keep the entered month.
                                if (EinzahlungsDauerMonat != null && EinzahlungsDauerMonat != 0)
                                {
                                    switch (EinzahlungsZahlweise)
                                    {
                                        // A one-time or yearly payment has no month part, so any
                                        // month becomes 0.
                                        case "einmalzahlung":
                                            EinzahlungsDauerMonat = 0;
                                            break;
                                        case "jaehrlich":
                                            EinzahlungsDauerMonat = 0;
                                            break;
                                        case "halbjaehrlich":
                                            // Half-yearly rounds up to the next multiple of 6.
                                            // Month 2 gives (0 + 1) * 6 = 6, and month 7 gives (1
                                            // + 1) * 6 = 12.
                                            if (EinzahlungsDauerMonat != 6)
                                                EinzahlungsDauerMonat = ((((int)EinzahlungsDauerMonat / 6) + 1) * 6);
                                            // 12 months turn into one extra year and 0 months. For
                                            // example, 3 years 7 months becomes 4 years 0 months.
                                            if (EinzahlungsDauerMonat > 6)
                                            {
                                                EinzahlungsDauerMonat = 0;
                                                EinzahlungsDauerJahr = (EinzahlungsDauerJahr ?? 0) + 1;
                                            }
                                            break;
                                        case "vierteljaehrlich":
                                            // Quarterly: values that are not 3, 6 or 9 round up to
                                            // the next multiple of 3, so 4 becomes 6. Anything
                                            // above 9 becomes one extra year with 0 months.
                                            if (EinzahlungsDauerMonat == 3 || EinzahlungsDauerMonat == 6 || EinzahlungsDauerMonat == 9)
                                            { }
                                            else { EinzahlungsDauerMonat = (((int)EinzahlungsDauerMonat / 3) + 1) * 3; }
                                            if (EinzahlungsDauerMonat > 9)
                                            {
                                                EinzahlungsDauerMonat = 0;
                                                EinzahlungsDauerJahr = (EinzahlungsDauerJahr ?? 0) + 1;
                                            }
                                            break;

                                        // Monthly payments keep the entered month as read from the
                                        // field.
                                        case "monatlich":
                                            EinzahlungsDauerMonat = BT_DMSchnittstelleErweiterungen.WertZahl(info);
                                            break;


                                    }
                                }
                                // A duration that reaches the target year gets no extra months.
                                // For example, Berechnungsjahr 5 and 5 years 3 months becomes 5
                                // years 0 months. This runs for every month child, including null
                                // or 0.
                                if (Berechnungsjahr != null)
                                    if ((EinzahlungsDauerJahr ?? 0) == Berechnungsjahr)
                                    {
                                        EinzahlungsDauerMonat = 0;
                                    }
                            }
                        }


                    }
                    else if (efi.Schluessel.StartsWith("AuszahlungNachJahrMonat"))
                    {
                        // Children of the payout start group. The year is handled first, so the
                        // month check can use the new year.
                        foreach (var info in efi.KindInfos)
                        {
                            // StartsWith matches the child key "AuszahlungNachJahr". The group's
                            // own key never reaches this loop.
                            if (info.Schluessel.StartsWith("AuszahlungNachJahr"))
                            {
                                AuszahlungNachJahr = BT_DMSchnittstelleErweiterungen.WertZahl(info);
                                if (Berechnungsjahr != null)
                                {
                                    if (AuszahlungNachJahr != null)
                                    {
                                        // With an end year, the start year is kept within
                                        // 0..Berechnungsjahr.
                                        if (AuszahlungNachJahr > Berechnungsjahr) AuszahlungNachJahr = Berechnungsjahr;
                                        if (AuszahlungNachJahr < 0) AuszahlungNachJahr = 0;
                                    }
                                }

                            }
                            if (info.Schluessel == "AuszahlungNachMonat")
                            {
                                AuszahlungNachMonat = BT_DMSchnittstelleErweiterungen.WertZahl(info);
                                // A start past the end of the target year loses its months. For
                                // example, Berechnungsjahr 5 with start 5 years 3 months gives 63
                                // > 60, so the month becomes 0.
                                if (Berechnungsjahr != null && AuszahlungNachJahr != null && AuszahlungNachMonat != null) { if (((AuszahlungNachJahr ?? 0) * 12) + (AuszahlungNachMonat ?? 0) > ((Berechnungsjahr ?? 0) * 12)) AuszahlungNachMonat = 0; }
                            }
                        }


                    }
                    else if (efi.Schluessel.StartsWith("AuszahlungsDauerJahrMonat"))
                    {
                        // Payout durations are rounded like incoming ones. A carry into the next
                        // year is allowed only while start plus duration years stays below the
                        // target year.
                        foreach (var info in efi.KindInfos)
                        {
                            if (info.Schluessel == "AuszahlungsDauerJahr")
                            {
                                AuszahlungsDauerJahr = BT_DMSchnittstelleErweiterungen.WertZahl(info);
                            }
                            if (info.Schluessel == "AuszahlungsDauerMonat")
                            {
                                AuszahlungsDauerMonat = BT_DMSchnittstelleErweiterungen.WertZahl(info);
                                // Zero or null months are not adjusted. Unlisted modes keep the
                                // entered value.
                                if (AuszahlungsDauerMonat != null && AuszahlungsDauerMonat != 0)
                                {
                                    switch (AuszahlungsZahlweise)
                                    {
                                        case "einmalzahlung":
                                            AuszahlungsDauerMonat = 0;
                                            break;
                                        case "jaehrlich":
                                            AuszahlungsDauerMonat = 0;
                                            break;
                                        // Half-yearly rounds up to a multiple of 6, so any month
                                        // from 1 to 5 becomes 6, and 7 to 11 become 12.
                                        case "halbjaehrlich":
                                            if (AuszahlungsDauerMonat != 6)
                                                AuszahlungsDauerMonat = ((((int)AuszahlungsDauerMonat / 6) + 1) * 6);
                                            if (AuszahlungsDauerMonat > 6)
                                            {
                                                // Without an end year, the rounded 12 stays stored
                                                // as the month value.
                                                if (Berechnungsjahr == null) break;
                                                // A carry is allowed while there is room. For
                                                // example, Berechnungsjahr 10 with start year 3 and
                                                // duration 6 years 8 months gives 9 < 10, so the
                                                // duration becomes 7 years 0 months.
                                                if (((AuszahlungsDauerJahr ?? 0) + (AuszahlungNachJahr ?? 0)) < ((int)Berechnungsjahr))
                                                {
                                                    AuszahlungsDauerMonat = 0;
                                                    AuszahlungsDauerJahr = (AuszahlungsDauerJahr ?? 0) + 1;
                                                }
                                                else
                                                {
                                                    // No room left, so the duration is capped at the
                                                    // last half year. With start year 3 and 7 duration
                                                    // years, 10 is not below 10, and the month becomes
                                                    // 6.
                                                    AuszahlungsDauerMonat = 6;
                                                }
                                            }
                                            break;
                                        case "vierteljaehrlich":
                                            if (AuszahlungsDauerMonat == 3 || AuszahlungsDauerMonat == 6 || AuszahlungsDauerMonat == 9)
                                            { }
                                            else { AuszahlungsDauerMonat = (((int)AuszahlungsDauerMonat / 3) + 1) * 3; }
                                            // Quarterly values above 9 have rounded up to 12, and
                                            // the same carry or cap applies.
                                            if (AuszahlungsDauerMonat > 9)
                                            {
                                                // Without an end year, the month stays at 12.
                                                if (Berechnungsjahr == null) break;
                                                if (((AuszahlungsDauerJahr ?? 0) + (AuszahlungNachJahr ?? 0)) <
                                                    ((int)Berechnungsjahr))
                                                {
                                                    AuszahlungsDauerMonat = 0;
                                                    AuszahlungsDauerJahr = (AuszahlungsDauerJahr ?? 0) + 1;
                                                    break;
                                                }
                                                // No room for another year, so the duration stops at
                                                // the last quarter, month 9.
                                                AuszahlungsDauerMonat = 9;
                                            }
                                            break;

                                        // Monthly payouts keep the entered month.
                                        case "monatlich":
                                            AuszahlungsDauerMonat = BT_DMSchnittstelleErweiterungen.WertZahl(info);
                                            break;


                                    }
                                }

                            }
                        }


                    }
                    else if (efi.Schluessel.StartsWith("AuszahlungsZahlweise"))
                    {
                        // Choosing no payouts clears start, duration and amount. The additional
                        // payouts section then disappears on the next GetExpander run, because its
                        // condition is based on those values.
                        AuszahlungsZahlweise = BT_DMSchnittstelleErweiterungen.WertText(efi);
                        if (AuszahlungsZahlweise == "keineauszahlung")
                        {
                            AuszahlungsDauerMonat = null;
                            AuszahlungsDauerJahr = null;
                            AuszahlungNachMonat = null;
                            AuszahlungNachJahr = null;
                            AuszahlungsHoehe = null;

                        }
                    }
                    else if (efi.Schluessel.StartsWith("EinzahlungsZahlweise"))
                    {
                        // Choosing no incoming payments clears duration and amount. This also
                        // removes the condition that shows additional incoming payments.
                        EinzahlungsZahlweise = BT_DMSchnittstelleErweiterungen.WertText(efi);
                        if (EinzahlungsZahlweise == "keinezahlung")
                        {
                            EinzahlungsDauerMonat = null;
                            EinzahlungsDauerJahr = null;
                            EinzahlungsHoehe = null;

                        }
                    }
                    else
                        switch (efi.Schluessel)
                        {
                            // The form key for the calculation type writes BerechnungsArt, stored
                            // under "ZahlweiseKapitalwert".
                            case "BerechnungsArtKapitalwert":
                                BerechnungsArt = BT_DMSchnittstelleErweiterungen.WertText(efi);
                                break;

                            // The form key for the target year writes the property stored under
                            // "BerechnungsArtKapitalwert".
                            case "BerechnungsjahrKapitalwert":
                                Berechnungsjahr = BT_DMSchnittstelleErweiterungen.WertZahl(efi);
                                break;

                            case "ZinssatzKapitalwert":
                                Zinssatz = BT_DMSchnittstelleErweiterungen.WertDezimal(efi);
                                break;


                            // Only the regular amounts are set here. Indexed additional amounts
                            // were handled by the prefix branches above.
                            case "Einzahlungshoehe":
                                EinzahlungsHoehe = BT_DMSchnittstelleErweiterungen.WertDezimal(efi);
                                break;

                            case "AuszahlungsHoehe":
                                AuszahlungsHoehe = BT_DMSchnittstelleErweiterungen.WertDezimal(efi);
                                break;


                        }
            }
            // Removal happens only now, after every field has used its index. The next GetExpander
            // renumbers the remaining payments from 0, and a removed payment's date goes with it.
            this.Einzahlungen.RemoveAll(z => z.ZahlungsBetrag == null);
            this.Auszahlungen.RemoveAll(z => z.ZahlungsBetrag == null);
        }

        #endregion

        #region Ausgabeerzeugung
                
        /// <summary>
        /// Runs the calculation on the current inputs and returns the text to display. The second
        /// tuple item is always null.
        /// </summary>
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe()
        {
            // With no payment mode, any additional payments left from earlier input are discarded
            // by replacing the list. This instance keeps the empty lists afterwards.
            if (this.EinzahlungsZahlweise == "keinezahlung") Einzahlungen = new List<BT_Zahlung>();
            if (this.AuszahlungsZahlweise == "keineauszahlung") Auszahlungen = new List<BT_Zahlung>();
            // Copies every stored input into one object for the calculator. The properties are
            // parsed from TechnischeDaten at this point, so unparsable text arrives as null.
            var variablen = new BT_KapitalwertDaten
                                {
                                    BerechnungsArt = BerechnungsArt,
                                    Berechnungsjahr = Berechnungsjahr,
                                    Zinssatz = Zinssatz,

                                    EinzahlungsZahlweise = EinzahlungsZahlweise,
                                    EinzahlungsDauerJahr =
                                        EinzahlungsDauerJahr,
                                    EinzahlungsDauerMonat = EinzahlungsDauerMonat,
                                    EinzahlungsHoehe = EinzahlungsHoehe,
                                    Einzahlungen = Einzahlungen, 
                                    AuszahlungsZahlweise = AuszahlungsZahlweise,
                                    AuszahlungNachJahr = AuszahlungNachJahr,
                                    AuszahlungNachMonat = AuszahlungNachMonat,
                                    AuszahlungsDauerJahr = AuszahlungsDauerJahr,
                                    AuszahlungsDauerMonat = AuszahlungsDauerMonat,
                                    AuszahlungsHoehe = AuszahlungsHoehe,
                                    Auszahlungen = Auszahlungen,


                                };

            // The results are read back from variablen after this call.
            BT_KapitalwertRechner.RechneKapitalwert(variablen);

            // Both results are stored. A null result deletes its entry, so no old value survives a
            // failed calculation.
            ErgebnisEndwert = variablen.ErgebnisEndwert;
            ErgebnisBarwert = variablen.ErgebnisBarwert;

            // Output lines in display order: result or error, two blank lines, then the
            // explanation.
            var textListe = new List<BT_AusgabeObjekt>();

            

            // Only "Barwert" selects the present value. Every other calculation type, null
            // included, shows the end value.
            if (variablen.BerechnungsArt == "Barwert")
            {
                if (variablen.ErgebnisBarwert == null)
                {
                    textListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Berechnung nicht möglich."));
                }
                else
                {
                    // The value shown is read back through the property, so it has been written to
                    // TechnischeDaten and parsed again.
                    textListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Barwert: ", ErgebnisBarwert));
                }
            }  else
            {
                // The end value case shows "Berechnung nicht möglich." when the calculator left no
                // end value.
                if (variablen.ErgebnisEndwert == null)
                {
                    textListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Berechnung nicht möglich."));
                }
                else
                {
                    textListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Endwert: ", ErgebnisEndwert));
                }
            }


            textListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            textListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            // The explanation of the capital value is built from concatenated pieces into one
            // heading text.
            textListe.Add(
                BT_BildschirmausgabeFabrik.Ueberschrift(
                    "Der Kapitalwert einer Investition ergibt sich aus der Differenz" +
                
                        "zwischen der Summe der Barwerte aller Einzahlungen und der " +
                 
                        "Summe der Barwerte aller Auszahlungen." +
                    
                        "Ist der Kapitalwert gleich 0, so wird gerade noch diese Mindestverzinsung erzielt." +
                  
                        "Ist der Kapitalwert positiv, so wird eine über dem Kalkulations-" +
                     
                        "zinssatz liegende Verzinsung des eingesetzten Kapitals erzielt." +
                    
                        "Ist der Kapitalwert negativ, so wird nur eine unter dem Kalkulations" +
                        "zinssatz liegende Verzinsung erreicht."));

            // No input fields are returned with the output, only the text list.
            return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(textListe, null);

        }
        #endregion
    }
}
