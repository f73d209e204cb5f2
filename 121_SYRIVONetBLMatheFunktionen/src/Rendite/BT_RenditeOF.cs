/*
 * Collects the inputs for a yield calculation on an input form and shows the result. GetExpander
 * builds one collapsible form group holding a main pay-in series, a main payout and any number of
 * extra single pay-ins and payouts, and it wires every field to GetWert for reading and to SetWert
 * for writing back. The main series settings are kept as strings in TechnischeDaten behind the
 * private properties. The extra payments are kept in the Einzahlungen and Auszahlungen lists and
 * are found by the index at the end of each field key. ErzeugeBildschirmausgabe copies both into a
 * BT_RenditeDaten, passes it to BT_RenditeRechner.RechneRendite and turns the result into screen
 * output rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;

namespace SYRIVO.Net.BL.MatheFunktionen.Rendite
{
    /// <summary>
    /// Its own state is the two payment lists, which SetWert fills. The main series settings go
    /// through TechnischeDaten, so each read of one of them parses the stored text again.
    /// </summary>
    public class BT_RenditeOF : BT_MatheFunktionen
    {
        /// <summary>
        /// Keeps the passed business transaction in Daten and starts with empty payment lists, so
        /// GetExpander shows no extra payments until SetWert appends some.
        /// </summary>
        public BT_RenditeOF(DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten)
        {
            Daten = daten;
            Einzahlungen = new List<BT_Zahlung>();
            Auszahlungen = new List<BT_Zahlung>();
        }
        #region Properties
        /// <summary>
        /// Each property maps one fixed key in TechnischeDaten. The getters parse the stored text
        /// and give null when it is missing or is not a valid number. The setters store
        /// value.ToString().
        /// </summary>
        private string EinzahlungsZahlweise { get { return TechnischeDaten.GetWertZuSchluessel("EinzahlungsZahlweise"); } set { TechnischeDaten.SetzeWertZuSchluessel("EinzahlungsZahlweise", value); } }
        private int? EinzahlungsDauerJahr { get { int wert; if (Int32.TryParse(TechnischeDaten.GetWertZuSchluessel("EinzahlungsDauerJahr"), out wert)) return wert; else return null; } set { TechnischeDaten.SetzeWertZuSchluessel("EinzahlungsDauerJahr", value.ToString()); } }
        private int? EinzahlungsDauerMonat { get { int wert; if (Int32.TryParse(TechnischeDaten.GetWertZuSchluessel("EinzahlungsDauerMonat"), out wert)) return wert; else return null; } set { TechnischeDaten.SetzeWertZuSchluessel("EinzahlungsDauerMonat", value.ToString()); } }
        /// <summary>
        /// decimal.TryParse without a culture uses the current culture, so the decimal separator in
        /// a stored amount has to match the one ToString wrote under that culture.
        /// </summary>
        private decimal? EinzahlungsHoehe { get { decimal wert; if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Einzahlungshoehe"), out wert)) return wert; else return null; } set { TechnischeDaten.SetzeWertZuSchluessel("Einzahlungshoehe", value.ToString()); } }
        private string AuszahlungsZahlweise { get { return TechnischeDaten.GetWertZuSchluessel("AuszahlungsZahlweise"); } set { TechnischeDaten.SetzeWertZuSchluessel("AuszahlungsZahlweise", value); } }
        /// <summary>
        /// The delay before the payout, entered in the form under the label "Auszahlung nach Jahren
        /// und Monaten". The AuszahlungsDauer pair below holds the run time of a payout series.
        /// </summary>
        private int? AuszahlungNachJahr { get { int wert; if (Int32.TryParse(TechnischeDaten.GetWertZuSchluessel("AuszahlungNachJahr"), out wert)) return wert; else return null; } set { TechnischeDaten.SetzeWertZuSchluessel("AuszahlungNachJahr", value.ToString()); } }
        private int? AuszahlungNachMonat { get { int wert; if (Int32.TryParse(TechnischeDaten.GetWertZuSchluessel("AuszahlungNachMonat"), out wert)) return wert; else return null; } set { TechnischeDaten.SetzeWertZuSchluessel("AuszahlungNachMonat", value.ToString()); } }
        private int? AuszahlungsDauerJahr { get { int wert; if (Int32.TryParse(TechnischeDaten.GetWertZuSchluessel("AuszahlungsDauerJahr"), out wert)) return wert; else return null; } set { TechnischeDaten.SetzeWertZuSchluessel("AuszahlungsDauerJahr", value.ToString()); } }
        private int? AuszahlungsDauerMonat { get { int wert; if (Int32.TryParse(TechnischeDaten.GetWertZuSchluessel("AuszahlungsDauerMonat"), out wert)) return wert; else return null; } set { TechnischeDaten.SetzeWertZuSchluessel("AuszahlungsDauerMonat", value.ToString()); } }
        private decimal? AuszahlungsHoehe { get { decimal wert; if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("AuszahlungsHoehe"), out wert)) return wert; else return null; } set { TechnischeDaten.SetzeWertZuSchluessel("AuszahlungsHoehe", value.ToString()); } }

        #endregion

        #region Bildschirm
        /// <summary>
        /// Rebuilds the whole form group from the current state on each call. Along the way it
        /// writes default modes and normalises some duration and delay values, so a call can change
        /// TechnischeDaten as well as return fields.
        /// </summary>
        public BT_ErfassungsfeldInfo GetExpander()
        {
            BT_ErfassungsfeldInfo expanderRendite = new BT_ErfassungsfeldInfo("ExpanderRendite", "Rendite");
            expanderRendite.AddKennzeichen(BT_Kennzeichen.ExpanderStandard);
            expanderRendite.Add(BT_ErfassungsfeldFabrik.InfoUeberschriftFett("EinzahlungenUeberschriftRendite", "Einzahlungen"));
            // Selection of the pay-in mode, with "monatlich" as the field's default value.
            var efiEinzahlungsZahlwiese = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "EinzahlungsZahlweise",
                AnzeigeText = "Zahlweise",
                AuswahlListe = AuswahllisteZahlweise("einmalzahlung"),
                PflichtFeld = false,
                UpdateNoetig = true,
                StandardWert = "monatlich"
            };
            // Writes the default into TechnischeDaten before AddTo, so the field and the checks
            // below see "monatlich" rather than null.
            if (EinzahlungsZahlweise == null)
                EinzahlungsZahlweise = "monatlich";
            efiEinzahlungsZahlwiese.AddTo(expanderRendite, GetWert, SetWert);

            // The duration group is added only when the field's text is not "einmalzahlung", so a
            // single pay-in gets only an amount.
            if (efiEinzahlungsZahlwiese.WertText() != "einmalzahlung")
            {
                // KleinGruppe parent for the year and month inputs. Its PflichtFeld decides
                // whether the pair as a whole is required.
                var efiEinzahlungsdauerJahrMonat = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "EinzahlungsDauerJahrMonat",
                    AnzeigeText = "Dauer in Jahren und Monaten",
                    UpdateNoetig = true,
                    Typ = BT_Typ.KleinGruppe
                };

                var efiEinzahlungsdauerJahr = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "EinzahlungsDauerJahr",
                    PflichtFeld = false,
                    Max = 99,
                    UpdateNoetig = true
                };
                // The month part is limited to 0..11, so whole years belong in the year part (max
                // 99).
                var efiEinzahlungsdauerMonat = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "EinzahlungsDauerMonat",
                    UpdateNoetig = true,
                    Min = 0,
                    Max = 11,
                    PflichtFeld = false
                };
                // Sets whether the duration pair is required. For "jaehrlich" only the year
                // counts. For the other modes the pair is required when both parts are empty or
                // when they add up to zero months. Example: Jahr 0 and Monat null give 0*12+0 = 0,
                // so both keys are stored as 0 and the pair is marked required.
                if (EinzahlungsZahlweise != "einmalzahlung")
                    if (EinzahlungsZahlweise == "jaehrlich")
                    {
                        if (EinzahlungsDauerJahr == null)
                            efiEinzahlungsdauerJahrMonat.PflichtFeld = true;
                        else
                            efiEinzahlungsdauerJahrMonat.PflichtFeld = false;
                    }
                    else
                        if ((EinzahlungsDauerJahr == null) && (EinzahlungsDauerMonat == null))
                            efiEinzahlungsdauerJahrMonat.PflichtFeld = true;
                        else
                            if (((EinzahlungsDauerJahr ?? 0) * 12 + (EinzahlungsDauerMonat ?? 0)) == 0)
                            {
                                // The chained assignment stores 0 in both keys, so a half-empty
                                // zero entry becomes an explicit 0 years and 0 months.
                                EinzahlungsDauerMonat = EinzahlungsDauerJahr = 0;
                                efiEinzahlungsdauerJahrMonat.PflichtFeld = true;
                            }
                            else
                                efiEinzahlungsdauerJahrMonat.PflichtFeld = false;
                // The tuple only bundles the parent and its two children. The children are added
                // into the group and the group into the expander, so SetWert later gets them as
                // children of EinzahlungsDauerJahrMonat.
                var dauerJahrMonatCont = new Tuple<BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>>(efiEinzahlungsdauerJahrMonat, efiEinzahlungsdauerJahr, efiEinzahlungsdauerMonat);
                dauerJahrMonatCont.Item2.AddTo(dauerJahrMonatCont.Item1, GetWert, SetWert);
                dauerJahrMonatCont.Item3.AddTo(dauerJahrMonatCont.Item1, GetWert, SetWert);
                expanderRendite.Add(dauerJahrMonatCont.Item1);
            }

            // Amount of the main pay-in, always required.
            var efiEinzahlungsbetrag = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "Einzahlungshoehe",
                AnzeigeText = "Betrag",
                PflichtFeld = true,
                UpdateNoetig = true,
                Einheit = "EUR"
            };
            efiEinzahlungsbetrag.AddTo(expanderRendite, GetWert, SetWert);

            // Extra pay-ins are offered only once the main pay-in has an amount above zero or has
            // a duration part stored. A zero or negative amount with no duration part keeps the
            // section hidden.
            if ((EinzahlungsHoehe != null && EinzahlungsHoehe > 0.0M) || EinzahlungsDauerJahr != null || EinzahlungsDauerMonat != null)
            {
                expanderRendite.Add(BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("ZusEinzahlungenUeberschriftRendite", "weitere Einzahlungen:"));
                // Runs up to Count inclusive. Each index below Count shows a stored payment, and
                // the last index gives one empty amount field whose key points past the list end,
                // which SetWert turns into a new payment. Example: two stored pay-ins give the
                // keys EinzahlungsBetrag0, EinzahlungsBetrag1 and EinzahlungsBetrag2, and two time
                // groups.
                for (int i = 0; i <= Einzahlungen.Count; i++)
                {
                    // The key ends in the list index. GetWert and SetWert read it back with
                    // Convert.ToInt32, so the suffix must stay a plain number.
                    var efiEinzahlungsbetragN = new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "EinzahlungsBetrag" + i,
                        AnzeigeText = (i + 1) + ". Einzahlung    Betrag",
                        UpdateNoetig = true,
                        Einheit = "EUR"
                    };
                    efiEinzahlungsbetragN.AddTo(expanderRendite, GetWert, SetWert);

                    //Einzahlungszeitpunkt als BT_Zahlungsdauer in BT_ErfassungsfeldInfo zeigen, das wir auch Monate haben
                    if (i != Einzahlungen.Count)
                    {
                        // Only stored payments get a time input. The trailing new-amount field
                        // gets one after SetWert has created its payment. GetWert expects each
                        // child key to be the child prefix, then a segment as long as
                        // "efiEinzahlungsDatum", then the index.
                        var efiEinzahlungsZeitpunkN = GetEfiBeitragszahlungsdauer("efiEinzahlungsDatum" + i, "efiEinzahlungJahr", "efiEinzahlungMonat");
                        efiEinzahlungsZeitpunkN.Item2.AnzeigeText = "am Ende von Jahr";
                        efiEinzahlungsZeitpunkN.Item3.AnzeigeText = "am Ende von Monat";
                        efiEinzahlungsZeitpunkN.Item2.AddTo(efiEinzahlungsZeitpunkN.Item1, GetWert, SetWert);
                        efiEinzahlungsZeitpunkN.Item3.AddTo(efiEinzahlungsZeitpunkN.Item1, GetWert, SetWert);
                        // The time stays required until the payment has a year or a month stored.
                        // Either part alone is enough.
                        if ((Einzahlungen[i].ZahlungsDatum != null && (Einzahlungen[i].ZahlungsDatum.Item1 != null || Einzahlungen[i].ZahlungsDatum.Item2 != null)))
                            efiEinzahlungsZeitpunkN.Item1.PflichtFeld = false;
                        else
                            efiEinzahlungsZeitpunkN.Item1.PflichtFeld = true;
                        // Each time group goes into the expander right after its amount field.
                        expanderRendite.Add(efiEinzahlungsZeitpunkN.Item1);
                    }
                }
            }
            // The payout section follows the pay-in section, with "einmalzahlung" as its default
            // mode and an extra delay before the payout.
            expanderRendite.Add(BT_ErfassungsfeldFabrik.InfoUeberschriftFett("AuszahlungenUeberschriftRendite", "Auszahlungen"));
            var efiauszahlungszahlweise = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "AuszahlungsZahlweise",
                AnzeigeText = "Zahlweise",
                AuswahlListe = AuswahllisteZahlweise("einmalzahlung"),
                PflichtFeld = false,
                UpdateNoetig = true,
                StandardWert = "einmalzahlung"
            };
            // Stores the default before the field is added, as for the pay-in mode.
            if (AuszahlungsZahlweise == null)
                AuszahlungsZahlweise = "einmalzahlung";
            efiauszahlungszahlweise.AddTo(expanderRendite, GetWert, "einmalzahlung", SetWert);

            // Delay before the payout, entered as years plus months and added whatever the payout
            // mode is.
            var auszahlungNachJahrMonat = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "AuszahlungNachJahrMonat",
                AnzeigeText = "Auszahlung nach Jahren und Monaten",
                UpdateNoetig = true,
                Typ = BT_Typ.KleinGruppe
            };
            // Year part up to 99 and month part 0..11, as for the durations.
            var auszahlungNachJahr = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "AuszahlungNachJahr",
                UpdateNoetig = true,
                Max = 99
            };
            var auszahlungNachMonat = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "AuszahlungNachMonat",
                Min = 0,
                UpdateNoetig = true,
                Max = 11
            };
            // Delay in whole months, where empty parts count as 0. Example: AuszahlungNachJahr 1
            // and AuszahlungNachMonat 3 give 1*12+3 = 15.
            int zahlungsVersTage = (AuszahlungNachJahr ?? 0) * 12 + (AuszahlungNachMonat ?? 0);
            // A single payout with a delay entered but totalling zero is moved to one month, so
            // the check below does not clear it. Example: Jahr 0 and Monat null give 0, so Monat
            // is stored as 1.
            if ((AuszahlungNachJahr != null || AuszahlungNachMonat != null) && AuszahlungsZahlweise == "einmalzahlung" && zahlungsVersTage == 0)
                AuszahlungNachMonat = 1;
            // The children are added to the group here, before the check below may reset the
            // stored delay values.
            var cont = new Tuple<BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>>(auszahlungNachJahrMonat, auszahlungNachJahr, auszahlungNachMonat);
            cont.Item2.AddTo(cont.Item1, GetWert, SetWert);
            cont.Item3.AddTo(cont.Item1, GetWert, SetWert);
            // The pair is required when both parts are empty. A single payout was already moved to
            // one month above, so the zero-total branch only catches the other modes: it clears
            // both parts and marks the pair required, so a zero delay counts as not entered.
            if (AuszahlungNachJahr == null && AuszahlungNachMonat == null)
                auszahlungNachJahrMonat.PflichtFeld = true;
            else
                if (((AuszahlungNachJahr ?? 0) * 12 + (AuszahlungNachMonat ?? 0)) == 0)
                {
                    // Clears both parts of the delay.
                    AuszahlungNachMonat = AuszahlungNachJahr = null;
                    auszahlungNachJahrMonat.PflichtFeld = true;
                }
                else
                    auszahlungNachJahrMonat.PflichtFeld = false;
            expanderRendite.Add(cont.Item1);

            // The run time of a payout series is asked only for periodic payouts.
            if (efiauszahlungszahlweise.WertText() != "einmalzahlung")
            {
                var efiAuszahlungsdauerJahrMonat = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "AuszahlungsDauerJahrMonat",
                    AnzeigeText = "Dauer in Jahren und Monaten",
                    UpdateNoetig = true,
                    Typ = BT_Typ.KleinGruppe
                };

                var efiAuszahlungsdauerJahr = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "AuszahlungsDauerJahr",
                    Max = 99,
                    UpdateNoetig = true
                };
                var efiAuszahlungsdauerMonat = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "AuszahlungsDauerMonat",
                    Min = 0,
                    Max = 11,
                    UpdateNoetig = true
                };
                var dauerJahrMonatCont = new Tuple<BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>, BT_ErfassungsfeldInfo<int?>>(efiAuszahlungsdauerJahrMonat, efiAuszahlungsdauerJahr, efiAuszahlungsdauerMonat);
                dauerJahrMonatCont.Item2.AddTo(dauerJahrMonatCont.Item1, GetWert, SetWert);
                dauerJahrMonatCont.Item3.AddTo(dauerJahrMonatCont.Item1, GetWert, SetWert);
                // Unlike the pay-in duration, a zero total still counts as entered here. Only two
                // empty parts make the pair required.
                if (AuszahlungsDauerJahr == null && AuszahlungsDauerMonat == null)
                    efiAuszahlungsdauerJahrMonat.PflichtFeld = true;
                else
                    efiAuszahlungsdauerJahrMonat.PflichtFeld = false;
                expanderRendite.Add(dauerJahrMonatCont.Item1);
            }

            // Amount of the main payout, always required.
            var efiAuszahlungsbetrag = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "AuszahlungsHoehe",
                AnzeigeText = "Betrag",
                UpdateNoetig = true,
                PflichtFeld = true,
                Einheit = "EUR"
            };
            efiAuszahlungsbetrag.AddTo(expanderRendite, GetWert, SetWert);

            // Extra payouts appear once the main payout has an amount above zero or a delay part
            // is stored.
            if ((AuszahlungsHoehe != null && AuszahlungsHoehe > 0.0M) || AuszahlungNachJahr != null || AuszahlungNachMonat != null)
            {
                expanderRendite.Add(BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("ZusAuszahlungenUeberschriftRendite", "weitere Auszahlungen:"));
                // Same index scheme as for pay-ins: one field per stored payout, plus a trailing
                // empty one for a new payout.
                for (int i = 0; i <= Auszahlungen.Count; i++)
                {
                    var efiAuszahlungsbetragN = new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "AuszahlungsBetrag" + i,
                        AnzeigeText = (i + 1) + ". Auszahlung    Betrag",
                        UpdateNoetig = true,
                        Einheit = "EUR"
                    };
                    efiAuszahlungsbetragN.AddTo(expanderRendite, GetWert, SetWert);

                    if (i != Auszahlungen.Count)
                    {
                        // Same time group as for pay-ins, keyed with the payout prefixes that
                        // GetWert and SetWert parse.
                        var efiauszahlungszeitpunkN = GetEfiBeitragszahlungsdauer("efiAuszahlungsDatum" + i, "efiAuszahlungJahr", "efiAuszahlungMonat");
                        efiauszahlungszeitpunkN.Item2.AnzeigeText = "am Ende von Jahr";
                        efiauszahlungszeitpunkN.Item3.AnzeigeText = "am Ende von Monat";
                        efiauszahlungszeitpunkN.Item2.AddTo(efiauszahlungszeitpunkN.Item1, GetWert, SetWert);
                        efiauszahlungszeitpunkN.Item3.AddTo(efiauszahlungszeitpunkN.Item1, GetWert, SetWert);
                        // Required unless the payout has a year or a month and the two are not
                        // both 0. Example: (0, 0) stays required, while (0, null) does not,
                        // because null != 0 holds for a nullable int.
                        if ((Auszahlungen[i].ZahlungsDatum != null && (Auszahlungen[i].ZahlungsDatum.Item1 != null || Auszahlungen[i].ZahlungsDatum.Item2 != null))
                            && (Auszahlungen[i].ZahlungsDatum.Item1 != 0 || Auszahlungen[i].ZahlungsDatum.Item2 != 0))
                            efiauszahlungszeitpunkN.Item1.PflichtFeld = false;
                        else
                            efiauszahlungszeitpunkN.Item1.PflichtFeld = true;
                        expanderRendite.Add(efiauszahlungszeitpunkN.Item1);
                    }
                }
            }
            return expanderRendite;
        }

        /// <summary>
        /// Value source for every field in the form. Indexed keys are matched by prefix and read
        /// from the payment lists, and all other keys go to the switch on fixed keys. An unmatched
        /// key, or an index past the list end, gives null. A prefix key whose remaining text is not
        /// a number makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        public object GetWert(BT_ErfassungsfeldInfo efi)
        {
            if (efi.Schluessel.StartsWith("EinzahlungsBetrag"))
            {
                // An index past the end is expected here: it belongs to the trailing empty field
                // for a new payment.
                int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("EinzahlungsBetrag".Length));
                if (Einzahlungen.Count > zahlungsIndex)
                    return Einzahlungen[zahlungsIndex].ZahlungsBetrag;
                else
                    return null;
            }
            if (efi.Schluessel.StartsWith("efiEinzahlungsDatum"))
            {
                // Returns the payment's whole (year, month) tuple, or null while no time is
                // stored.
                int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungsDatum".Length));
                if (Einzahlungen.Count > zahlungsIndex)
                    return Einzahlungen[zahlungsIndex].ZahlungsDatum;
                else
                    return null;
            }
            if (efi.Schluessel.StartsWith("efiEinzahlungJahr"))
            {
                // Strips the child prefix, then skips a further segment as long as
                // "efiEinzahlungsDatum" before reading the index. A shorter key makes Substring
                // throw.
                int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungJahr".Length).Substring("efiEinzahlungsDatum".Length));
                if (Einzahlungen.Count > zahlungsIndex && Einzahlungen[zahlungsIndex].ZahlungsDatum != null)
                    return Einzahlungen[zahlungsIndex].ZahlungsDatum.Item1;
                else
                    return null;
            }
            // This branch has no else: when no month is found, the call passes through the later
            // checks and ends at return null.
            if (efi.Schluessel.StartsWith("efiEinzahlungMonat"))
            {
                int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungMonat".Length).Substring("efiEinzahlungsDatum".Length));
                if (Einzahlungen.Count > zahlungsIndex && Einzahlungen[zahlungsIndex].ZahlungsDatum != null)
                    return Einzahlungen[zahlungsIndex].ZahlungsDatum.Item2;
            }
            if (efi.Schluessel.StartsWith("AuszahlungsBetrag"))
            {
                // Payout keys follow the pay-in keys and are read from Auszahlungen.
                int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("AuszahlungsBetrag".Length));
                if (Auszahlungen.Count > zahlungsIndex)
                    return Auszahlungen[zahlungsIndex].ZahlungsBetrag;
                else
                    return null;
            }
            if (efi.Schluessel.StartsWith("efiAuszahlungsDatum"))
            {
                int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungsDatum".Length));
                if (Auszahlungen.Count > zahlungsIndex)
                    return Auszahlungen[zahlungsIndex].ZahlungsDatum;
                else
                    return null;
            }
            if (efi.Schluessel.StartsWith("efiAuszahlungJahr"))
            {
                int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungJahr".Length).Substring("efiAuszahlungsDatum".Length));
                if (Auszahlungen.Count > zahlungsIndex && Auszahlungen[zahlungsIndex].ZahlungsDatum != null)
                    return Auszahlungen[zahlungsIndex].ZahlungsDatum.Item1;
                else
                    return null;
            }
            // This if carries the switch as its else, so the fixed keys are reached only when no
            // prefix branch has returned. A payout month that is not found skips the switch and
            // still ends in null.
            if (efi.Schluessel.StartsWith("efiAuszahlungMonat"))
            {
                int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungMonat".Length).Substring("efiAuszahlungsDatum".Length));
                if (Auszahlungen.Count > zahlungsIndex && Auszahlungen[zahlungsIndex].ZahlungsDatum != null)
                    return Auszahlungen[zahlungsIndex].ZahlungsDatum.Item2;
            }
            else
                switch (efi.Schluessel)
                {
                    // Fixed keys are read through the TechnischeDaten properties, so numbers come
                    // back already parsed, or null.
                    case "EinzahlungsZahlweise": return EinzahlungsZahlweise;
                    case "EinzahlungsDauerJahr": return EinzahlungsDauerJahr;
                    case "EinzahlungsDauerMonat": return EinzahlungsDauerMonat;
                    case "Einzahlungshoehe": return EinzahlungsHoehe;

                    case "AuszahlungsZahlweise": return AuszahlungsZahlweise;
                    case "AuszahlungNachJahr": return AuszahlungNachJahr;
                    case "AuszahlungNachMonat": return AuszahlungNachMonat;
                    case "AuszahlungsDauerJahr": return AuszahlungsDauerJahr;
                    case "AuszahlungsDauerMonat": return AuszahlungsDauerMonat;
                    case "AuszahlungsHoehe": return AuszahlungsHoehe;

                    // Group keys such as EinzahlungsDauerJahrMonat end up here and give null.
                    default: break;
                }
            return null;
        }

        /// <summary>
        /// Writes a submitted form back. It takes the expander built by GetExpander and walks its
        /// direct children once, choosing a branch by key prefix in an else-if chain, so the order
        /// of the checks decides which branch a key takes. Payments are changed in place, appended
        /// at the end of their list, or marked and removed only after the loop.
        /// </summary>
        public void SetWert(BT_ErfassungsfeldInfo efiExpander)
        {
            // Payments to delete are collected here instead of being removed inside the loop.
            var entfernteEinzahlungen = new List<BT_Zahlung>();
            var entfernteAuszahlungen = new List<BT_Zahlung>();
            foreach (var efi in efiExpander.KindInfos)
            {
                if (efi.Schluessel.StartsWith("EinzahlungsBetrag"))
                {
                    int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("EinzahlungsBetrag".Length));
                    if (Einzahlungen.Count > zahlungsIndex)
                    {
                        var Zahlungsbetrag = efi.WertDezimal();
                        // An empty or zero amount removes the payment once all fields have been
                        // written, so the field keys keep matching their list positions.
                        if (Zahlungsbetrag == null || Zahlungsbetrag == 0.0m)
                            entfernteEinzahlungen.Add(Einzahlungen[zahlungsIndex]);
                        else
                            Einzahlungen[zahlungsIndex].ZahlungsBetrag = Zahlungsbetrag;
                    }
                    else
                    {
                        // An index at or past Count belongs to the trailing field. Any non-null
                        // amount, zero included, appends a new payment without a time, which
                        // GetExpander then shows as required.
                        if (efi.WertDezimal() != null)
                        {
                            BT_Zahlung zahlung = new BT_Zahlung { ZahlungsBetrag = efi.WertDezimal() };
                            Einzahlungen.Add(zahlung);
                        }
                    }
                }
                else if (efi.Schluessel.StartsWith("efiEinzahlungsDatum"))
                {
                    // Date group: reads its year and month children. A child that is not a
                    // BT_ErfassungsfeldInfo<int?> counts as absent after the as cast.
                    int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungsDatum".Length));
                    if (Einzahlungen.Count > zahlungsIndex)
                    {
                        BT_ErfassungsfeldInfo<int?> efiJahr = efi.KindInfos.FirstOrDefault(x => x.Schluessel.StartsWith("efiEinzahlungJahr")) as BT_ErfassungsfeldInfo<int?>;
                        BT_ErfassungsfeldInfo<int?> efiMonat = efi.KindInfos.FirstOrDefault(x => x.Schluessel.StartsWith("efiEinzahlungMonat")) as BT_ErfassungsfeldInfo<int?>;
                        // When both parts are given, they replace the tuple. When one part is
                        // given, the other is kept from the stored tuple, or is null if none is
                        // stored; stored (2, 5) with only Jahr 3 gives (3, 5). When neither has a
                        // value and a tuple exists, the year is cleared and the month kept if a
                        // year child exists; the month is cleared only when there is no year
                        // child.
                        if (efiJahr != null && efiJahr.Wert != null)
                        {
                            if (efiMonat != null && efiMonat.Wert != null)
                                Einzahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(efiJahr.Wert, efiMonat.Wert);
                            else
                            {
                                int? monatAlt = null;
                                if (Einzahlungen[zahlungsIndex].ZahlungsDatum != null)
                                    monatAlt = Einzahlungen[zahlungsIndex].ZahlungsDatum.Item2;
                                Einzahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(efiJahr.Wert, monatAlt);
                            }
                        }
                        else if (efiMonat != null && efiMonat.Wert != null)
                        {
                            int? jahrAlt = null;
                            if (Einzahlungen[zahlungsIndex].ZahlungsDatum != null)
                                jahrAlt = Einzahlungen[zahlungsIndex].ZahlungsDatum.Item1;
                            Einzahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(jahrAlt, efiMonat.Wert);
                        }
                        else if (Einzahlungen[zahlungsIndex].ZahlungsDatum != null)
                            if (efiJahr != null)
                                Einzahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(null, Einzahlungen[zahlungsIndex].ZahlungsDatum.Item2);
                            else if (efiMonat != null)
                                Einzahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(Einzahlungen[zahlungsIndex].ZahlungsDatum.Item1, null);
                    }
                }
                else if (efi.Schluessel.StartsWith("efiEinzahlungJahr"))
                {
                    // Handles a year field that comes as a direct child of the expander. It reads
                    // ZahlungsDatum.Item2, so it needs a tuple already stored, and an empty year
                    // leaves the date unchanged.
                    int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungJahr".Length).Substring("efiEinzahlungsDatum".Length));
                    if (Einzahlungen.Count > zahlungsIndex)
                    {
                        int? jahr = efi.WertZahl();
                        if (jahr != null)
                            Einzahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(jahr, Einzahlungen[zahlungsIndex].ZahlungsDatum.Item2);
                    }
                }
                else if (efi.Schluessel.StartsWith("efiEinzahlungMonat"))
                {
                    // Month counterpart of the year branch above. It needs a stored tuple for
                    // Item1, and an empty month changes nothing.
                    int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiEinzahlungMonat".Length).Substring("efiEinzahlungsDatum".Length));
                    if (Einzahlungen.Count > zahlungsIndex)
                    {
                        int? monat = efi.WertZahl();
                        if (monat != null)
                            Einzahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(Einzahlungen[zahlungsIndex].ZahlungsDatum.Item1, monat);
                    }
                }
                else if (efi.Schluessel.StartsWith("AuszahlungsBetrag"))
                {
                    // Payout amounts follow the pay-in rules: an empty or 0 amount marks the
                    // payout for removal, and an amount at the trailing index appends a new
                    // payout.
                    int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("AuszahlungsBetrag".Length));
                    if (Auszahlungen.Count > zahlungsIndex)
                    {
                        var Zahlungsbetrag = efi.WertDezimal();
                        if (Zahlungsbetrag == null || Zahlungsbetrag == 0.0m)
                            entfernteAuszahlungen.Add(Auszahlungen[zahlungsIndex]);
                        else
                            Auszahlungen[zahlungsIndex].ZahlungsBetrag = Zahlungsbetrag;
                    }
                    else
                    {
                        if (efi.WertDezimal() != null)
                        {
                            BT_Zahlung zahlung = new BT_Zahlung { ZahlungsBetrag = efi.WertDezimal() };
                            Auszahlungen.Add(zahlung);
                        }
                    }
                }
                else if (efi.Schluessel.StartsWith("efiAuszahlungsDatum"))
                {
                    // Same merge rules as for pay-in dates, applied to Auszahlungen.
                    int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungsDatum".Length));
                    if (Auszahlungen.Count > zahlungsIndex)
                    {
                        BT_ErfassungsfeldInfo<int?> efiJahr = efi.KindInfos.FirstOrDefault(x => x.Schluessel.StartsWith("efiAuszahlungJahr")) as BT_ErfassungsfeldInfo<int?>;
                        BT_ErfassungsfeldInfo<int?> efiMonat = efi.KindInfos.FirstOrDefault(x => x.Schluessel.StartsWith("efiAuszahlungMonat")) as BT_ErfassungsfeldInfo<int?>;
                        if (efiJahr != null && efiJahr.Wert != null)
                        {
                            if (efiMonat != null && efiMonat.Wert != null)
                                Auszahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(efiJahr.Wert, efiMonat.Wert);
                            else
                            {
                                int? monatAlt = null;
                                if (Auszahlungen[zahlungsIndex].ZahlungsDatum != null)
                                    monatAlt = Auszahlungen[zahlungsIndex].ZahlungsDatum.Item2;
                                Auszahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(efiJahr.Wert, monatAlt);
                            }
                        }
                        else if (efiMonat != null && efiMonat.Wert != null)
                        {
                            int? jahrAlt = null;
                            if (Auszahlungen[zahlungsIndex].ZahlungsDatum != null)
                                jahrAlt = Auszahlungen[zahlungsIndex].ZahlungsDatum.Item1;
                            Auszahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(jahrAlt, efiMonat.Wert);
                        }
                        else if (Auszahlungen[zahlungsIndex].ZahlungsDatum != null)
                            if (efiJahr != null)
                                Auszahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(null, Auszahlungen[zahlungsIndex].ZahlungsDatum.Item2);
                            else if (efiMonat != null)
                                Auszahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(Auszahlungen[zahlungsIndex].ZahlungsDatum.Item1, null);
                    }
                }
                else if (efi.Schluessel.StartsWith("efiAuszahlungJahr"))
                {
                    // Same as the pay-in year branch, for payouts.
                    int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungJahr".Length).Substring("efiAuszahlungsDatum".Length));
                    if (Auszahlungen.Count > zahlungsIndex)
                    {
                        int? jahr = efi.WertZahl();
                        if (jahr != null)
                            Auszahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(jahr, Auszahlungen[zahlungsIndex].ZahlungsDatum.Item2);
                    }
                }
                else if (efi.Schluessel.StartsWith("efiAuszahlungMonat"))
                {
                    // Same as the pay-in month branch, for payouts.
                    int zahlungsIndex = Convert.ToInt32(efi.Schluessel.Substring("efiAuszahlungMonat".Length).Substring("efiAuszahlungsDatum".Length));
                    if (Auszahlungen.Count > zahlungsIndex)
                    {
                        int? monat = efi.WertZahl();
                        if (monat != null)
                            Auszahlungen[zahlungsIndex].ZahlungsDatum = new Tuple<int?, int?>(Auszahlungen[zahlungsIndex].ZahlungsDatum.Item1, monat);
                    }
                }
                else if (efi.Schluessel.StartsWith("EinzahlungsDauerJahrMonat"))
                {
                    // Duration group of the main pay-in. The year is taken as entered, and the
                    // month is then fitted to the payment interval given by the stored
                    // EinzahlungsZahlweise. A carry into the year survives only because the year
                    // child is handled before the month child, in the order GetExpander adds them.
                    foreach (var item in efi.KindInfos)
                    {
                        if (item.Schluessel == "EinzahlungsDauerJahr")
                            EinzahlungsDauerJahr = item.WertZahl();
                        if (item.Schluessel == "EinzahlungsDauerMonat")
                        {
                            EinzahlungsDauerMonat = item.WertZahl();
                            // Only a non-null, non-zero month is adjusted. 0 and empty stay as
                            // entered.
                            if (EinzahlungsDauerMonat != null && (EinzahlungsDauerMonat != 0 || EinzahlungsDauerMonat == null))
                            {
                                // "einmalzahlung" and "jaehrlich" drop the month part entirely.
                                switch (EinzahlungsZahlweise)
                                {
                                    case "einmalzahlung": EinzahlungsDauerMonat = 0; break;
                                    case "jaehrlich": EinzahlungsDauerMonat = 0; break;
                                    // Rounds the month up to the next multiple of 6 and carries 12
                                    // into the year. Example: 2 gives 6*(2/6+1) = 6. 7 gives
                                    // 6*(7/6+1) = 12, which is over 6, so the month becomes 0 and
                                    // the year goes up by 1. 6 stays 6.
                                    case "halbjaehrlich": if (EinzahlungsDauerMonat != 6 || EinzahlungsDauerMonat == null)
                                        {
                                            EinzahlungsDauerMonat = 6 * (EinzahlungsDauerMonat / 6 + 1);
                                        }
                                        if (EinzahlungsDauerMonat > 6)
                                        {
                                            EinzahlungsDauerMonat = 0;
                                            EinzahlungsDauerJahr = (EinzahlungsDauerJahr ?? 0) + 1;
                                        }
                                        break;
                                    // Same for quarters: months other than 3, 6 or 9 go up to the
                                    // next multiple of 3, and anything over 9 carries. Example: 4
                                    // gives 3*(4/3+1) = 6, and 10 gives 12, so the month becomes 0
                                    // and the year goes up by 1.
                                    case "vierteljaehrlich":
                                        if (EinzahlungsDauerMonat != 3 && EinzahlungsDauerMonat != 6 && EinzahlungsDauerMonat != 9)
                                        {
                                            EinzahlungsDauerMonat = 3 * (EinzahlungsDauerMonat / 3 + 1);
                                        }
                                        if (EinzahlungsDauerMonat > 9)
                                        {
                                            EinzahlungsDauerMonat = 0;
                                            EinzahlungsDauerJahr = (EinzahlungsDauerJahr ?? 0) + 1;
                                        }
                                        break;
                                    // A monthly mode keeps the entered month as it is. An unknown
                                    // mode is left untouched.
                                    case "monatlich": EinzahlungsDauerMonat = item.WertZahl(); break;
                                    default: break;
                                }
                            }
                        }
                    }
                }
                else if (efi.Schluessel.StartsWith("AuszahlungNachJahrMonat"))
                {
                    // The delay group is taken over without any rounding. The year test is a
                    // prefix match, which the month key does not meet.
                    foreach (var item in efi.KindInfos)
                    {
                        if (item.Schluessel.StartsWith("AuszahlungNachJahr"))
                            AuszahlungNachJahr = item.WertZahl();
                        if (item.Schluessel == "AuszahlungNachMonat")
                            AuszahlungNachMonat = item.WertZahl();
                    }
                }
                else if (efi.Schluessel.StartsWith("AuszahlungsDauerJahrMonat"))
                {
                    // The payout duration gets the same month fitting, driven by
                    // AuszahlungsZahlweise.
                    foreach (var item in efi.KindInfos)
                    {
                        if (item.Schluessel == "AuszahlungsDauerJahr")
                            AuszahlungsDauerJahr = item.WertZahl();
                        if (item.Schluessel == "AuszahlungsDauerMonat")
                        {
                            // Example: "halbjaehrlich" with month 3 becomes 6. "vierteljaehrlich"
                            // with month 11 gives 3*(11/3+1) = 12, so the month becomes 0 and the
                            // year goes up by 1.
                            AuszahlungsDauerMonat = item.WertZahl();
                            if (AuszahlungsDauerMonat != null && (AuszahlungsDauerMonat != 0 || AuszahlungsDauerMonat == null))
                            {
                                switch (AuszahlungsZahlweise)
                                {
                                    case "einmalzahlung": AuszahlungsDauerMonat = 0; break;
                                    case "jaehrlich": AuszahlungsDauerMonat = 0; break;
                                    case "halbjaehrlich": if (AuszahlungsDauerMonat != 6 || AuszahlungsDauerMonat == null)
                                        {
                                            AuszahlungsDauerMonat = 6 * (AuszahlungsDauerMonat / 6 + 1);
                                        }
                                        if (AuszahlungsDauerMonat > 6)
                                        {
                                            AuszahlungsDauerMonat = 0;
                                            AuszahlungsDauerJahr = (AuszahlungsDauerJahr ?? 0) + 1;
                                        }
                                        break;
                                    case "vierteljaehrlich":
                                        if (AuszahlungsDauerMonat != 3 && AuszahlungsDauerMonat != 6 && AuszahlungsDauerMonat != 9)
                                        {
                                            AuszahlungsDauerMonat = 3 * (AuszahlungsDauerMonat / 3 + 1);
                                        }
                                        if (AuszahlungsDauerMonat > 9)
                                        {
                                            AuszahlungsDauerMonat = 0;
                                            AuszahlungsDauerJahr = (AuszahlungsDauerJahr ?? 0) + 1;
                                        }
                                        break;
                                    case "monatlich": AuszahlungsDauerMonat = item.WertZahl(); break;
                                    default: break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Remaining top-level fields. Their text or decimal values are stored through
                    // the properties into TechnischeDaten.
                    switch (efi.Schluessel)
                    {
                        case "EinzahlungsZahlweise": EinzahlungsZahlweise = efi.WertText(); break;
                        case "Einzahlungshoehe": EinzahlungsHoehe = efi.WertDezimal(); break;
                        case "AuszahlungsZahlweise": AuszahlungsZahlweise = efi.WertText(); break;
                        case "AuszahlungsHoehe": AuszahlungsHoehe = efi.WertDezimal(); break;
                        default: break;
                    }
                }
            }
            // Deletes the payments marked above in one step. Contains compares the items by
            // BT_Zahlung's Equals.
            Einzahlungen.RemoveAll(z => entfernteEinzahlungen.Contains(z));
            Auszahlungen.RemoveAll(z => entfernteAuszahlungen.Contains(z));
        }

        /// <summary>
        /// Copies the current inputs into BT_RenditeDaten, lets BT_RenditeRechner.RechneRendite
        /// fill ErgebnisRendite, and builds the output rows. The second item of the returned tuple
        /// is null, so no input fields come with the output.
        /// </summary>
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe()
        {
            BT_RenditeDaten renditeDaten = new BT_RenditeDaten
            {
                EinzahlungsZahlweise = EinzahlungsZahlweise,
                EinzahlungsDauerJahr = EinzahlungsDauerJahr,
                EinzahlungsDauerMonat = EinzahlungsDauerMonat,
                EinzahlungsHoehe = EinzahlungsHoehe,
                Einzahlungen = Einzahlungen,
                AuszahlungsZahlweise = AuszahlungsZahlweise,
                AuszahlungNachJahr = AuszahlungNachJahr,
                AuszahlungNachMonat = AuszahlungNachMonat,
                AuszahlungsDauerJahr = AuszahlungsDauerJahr,
                AuszahlungsDauerMonat = AuszahlungsDauerMonat,
                AuszahlungsHoehe = AuszahlungsHoehe,
                Auszahlungen = Auszahlungen
            };
            // Called only for its effect on renditeDaten. A null ErgebnisRendite afterwards leads
            // to the "Berechnung nicht möglich" heading.
            SYRIVO.Net.BL.MatheFunktionen.Rendite.BT_RenditeRechner.RechneRendite(renditeDaten);

            // Output rows, in display order.
            List<BT_AusgabeObjekt> liste = new List<BT_AusgabeObjekt>();
            if (renditeDaten.ErgebnisRendite == null)
                liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Berechnung nicht möglich"));
            else
            {
                liste.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Berechnung der Rendite"));
                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                // Adds 0.00005 before converting to float and formatting with two decimals.
                // Example: 4.56789 gives 4.56794, shown as "4.57". The number gets a "%" sign as
                // it stands, without scaling, and ToString uses the current culture's decimal
                // separator.
                float i = Convert.ToSingle(renditeDaten.ErgebnisRendite + 0.00005M);
                string rendite = i.ToString("F2");
                liste.Add(BT_BildschirmausgabeFabrik.TextLinksRechts("Rendite", rendite + "%", false, false));
            }
            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // The explanatory text follows in both cases, after two blank rows.
            liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die Rendite ist der Interne Zins einer Zahlungsreihe, mit dem alle Ein- und Auszahlungen auf den heutigen Zeitpunkt abgezinst werden müssen, damit die Differenz aus der Summe aller abgezinsten Einzahlungen und der Summe aller abgezinsten Auszahlungen genau 0 ergibt."));

            return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(liste, null);
        }
        #endregion
    }
}
