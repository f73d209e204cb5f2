/*
 * Builds the choice lists for how sum and premium are specified, and moves the chosen option
 * between its string form and the typed value on a business transaction. The value is kept on the
 * first BT_BestandsaktionDaten entry in the transaction's ZusaetzlicheGeschaeftsvorgangDaten
 * collection. Each method looks that entry up inline, using the same first-match filter. Create
 * and LiefereSummeUndBeitragVorgabe read the value. FuelleBiPro parses a string and writes it,
 * adding the entry if needed. The two Auswahlliste overloads offer the same keys in the same
 * order; one of them can drop the increase-related options. Exceptions in the reading and writing
 * methods are logged and rethrown unchanged.
 */
namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global.Logging;

    /// <summary>
    /// Hilfs-Methoden 
    /// </summary>
    public static class BT_BestandsaktionLebenAuswahllisteSummeUndBeitragVorgabe
    {
        /// <summary>
        /// Keys and display texts come in pairs. Each display text starts with a space, and that
        /// space reaches whatever shows the list. The brutto key holds
        /// "VorgabeErhoehungsbeitragProzentual", without the word Brutto. That is the string that
        /// comparisons and TryParseSummeUndBeitragVorgabe receive when the list is used.
        /// </summary>
        private const string VorgabeAusProduktSchluessel                                  = "VorgabeAusProdukt";
        private const string VorgabeAusProduktText                                        = " Freie Eingabe Summe / Beitrag im Produkt";
        private const string VorgabeErhoehungsbeitragSchluessel                           = "VorgabeErhoehungsbeitrag";
        private const string VorgabeAusPotentialText                                      = " Vorgabe aus csv-Datei";
        private const string VorgabeAusPotentialSchluessel                                = "VorgabeAusPotential";
        private const string VorgabeErhoehungsbeitragText                                 = " Erhöhungsbeitrag";
        private const string VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitragText = " Erhöhungsbeitrag mit Höchstgrenze + Maximalbeitrag";
        private const string VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitragSchluessel = "VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitrag";
        private const string VorgabeErhoehungssummeProzentualSchluessel                   = "VorgabeErhoehungssummeProzentual";
        private const string VorgabeErhoehungssummeProzentualText                         = " Erhöhungssumme prozentual";
        private const string VorgabeSummenvorgabeMitMindestbeitragSchluessel              = "VorgabeSummenvorgabeMitMindestbeitrag";
        private const string VorgabeSummenvorgabeMitMindestbeitragText                    = " Summenvorgabe mit Prüfung Mindestbeitrag";
        private const string VorgabeErhoehungsbeitragProzentualBruttoSchluessel           = "VorgabeErhoehungsbeitragProzentual";
        private const string VorgabeErhoehungsbeitragProzentualBruttoText = " Erhöhungsbeitrag prozentual (brutto)";
        /// <summary>
        /// Wertprüfung auf VorgabeAusProdukt
        /// </summary>
        public static string VorgabeAusProduktWert
        {
            // Exposes the key for comparing a selection. The properties below do the same for five
            // other keys. No property is provided for the csv-file key
            // VorgabeAusPotentialSchluessel.
            get { return VorgabeAusProduktSchluessel; }
        }

        /// <summary>
        /// Wertprüfung auf VorgabeErhoehungsbeitrag
        /// </summary>
        public static string VorgabeErhoehungsbeitragWert
        {
            get { return VorgabeErhoehungsbeitragSchluessel; }
        }

        /// <summary>
        /// Wertprüfung auf VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitrag
        /// </summary>
        public static string VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitrag
        {
            get { return VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitragSchluessel; }
        }

        /// <summary>
        /// Wertprüfung auf VorgabeErhoehungssummeProzentual
        /// </summary>
        public static string VorgabeErhoehungssummeProzentualWert
        {
            get { return VorgabeErhoehungssummeProzentualSchluessel; }
        }

        /// <summary>
        /// Wertprüfung auf VorgabeSummenvorgabeMitMindestbeitrag
        /// </summary>
        public static string VorgabeSummenvorgabeMitMindestbeitragWert
        {
            get { return VorgabeSummenvorgabeMitMindestbeitragSchluessel; }
        }

        /// <summary>
        /// Wertprüfung auf VorgabeVorgabeErhoehungsbeitragProzentualBrutto
        /// </summary>
        public static string VorgabeVorgabeErhoehungsbeitragProzentualBrutto
        {
            // Returns the key string "VorgabeErhoehungsbeitragProzentual", which differs from this
            // property's name.
            get { return VorgabeErhoehungsbeitragProzentualBruttoSchluessel; }
        }

        /// <summary>
        /// Erstellung des Eintrags für die Summen- und Beitragsvorgabe aus dem Geschäftsvorgang.
        /// </summary>
        /// <param name="daten">Der Geschäftsvorgang.</param>
        /// <returns>Das ausgefüllte Feld.</returns>
        public static string Create(BT_Geschaeftsvorgang daten)
        {
            try
            {
                // A null transaction is tolerated here and leads to the empty string, unlike an
                // argument guard that would throw.
                if (daten != null)
                {
                    // Only the first BT_BestandsaktionDaten entry is read. This is the same entry
                    // that FuelleBiPro writes to, so a written value is found again here.
                    BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheGeschaeftsvorgangDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(
                        item => item is BT_BestandsaktionDaten).FirstOrDefault();
                    if (zusaetzlicheGeschaeftsvorgangDaten != null)
                    {
                        BT_BestandsaktionDaten bestandsaktionDaten = zusaetzlicheGeschaeftsvorgangDaten as BT_BestandsaktionDaten;
                        if (bestandsaktionDaten != null)
                        {
                            if (bestandsaktionDaten.SummeUndBeitragsVorgabe.HasValue)
                            {
                                BT_ST_SummeUndBeitragsVorgabe wert = bestandsaktionDaten.SummeUndBeitragsVorgabe.Value;
                                // Returns the enum member name. An unset value falls through to
                                // the empty string, so "not set" and "no entry" give the same
                                // result.
                                return wert.ToString();
                            }
                        }
                    }
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bearbeitung, ex);
                throw;
            }
        }

        /// <summary>
        /// Liefert den Wert aus BiPro-Nachricht
        /// </summary>
        /// <param name="daten">Der Geschäftsvorgang.</param>
        /// <returns>Der Wert oder null.</returns>
        public static BT_ST_SummeUndBeitragsVorgabe? LiefereSummeUndBeitragVorgabe(BT_Geschaeftsvorgang daten)
        {
            try
            {
                // Follows the same lookup as Create but returns the typed value. Null stands for a
                // null transaction, a missing entry or an unset value.
                if (daten != null)
                {
                    BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheGeschaeftsvorgangDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(
                        item => item is BT_BestandsaktionDaten).FirstOrDefault();
                    if (zusaetzlicheGeschaeftsvorgangDaten != null)
                    {
                        BT_BestandsaktionDaten bestandsaktionDaten = zusaetzlicheGeschaeftsvorgangDaten as BT_BestandsaktionDaten;
                        if (bestandsaktionDaten != null)
                        {
                            if (bestandsaktionDaten.SummeUndBeitragsVorgabe.HasValue)
                            {
                                return bestandsaktionDaten.SummeUndBeitragsVorgabe;
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bearbeitung, ex);
                throw;
            }
        }

        /// <summary>
        /// Setzt die Summen- und Beitragsvorgabe im Geschäftsvorgang.
        /// </summary>
        /// <param name="wert">Der Wert.</param>
        /// <param name="daten">Der Geschäftsvorgang.</param>
        public static void FuelleBiPro(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                BT_ST_SummeUndBeitragsVorgabe summeUndBeitragsVorgabe;
                // The method does nothing when the transaction is null, the string is null or
                // empty, or the string is not an enum member name. An existing value then stays as
                // it is.
                if (daten != null && !string.IsNullOrEmpty(wert) && TryParseSummeUndBeitragVorgabe(wert, out summeUndBeitragsVorgabe))
                {
                    BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheGeschaeftsvorgangDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(
                        item => item is BT_BestandsaktionDaten).FirstOrDefault();
                    // The filter guarantees that any entry found is a BT_BestandsaktionDaten, so
                    // the casts in both branches succeed. When no entry exists, a new one is
                    // created with only this value set and is appended, so later lookups find it.
                    if (zusaetzlicheGeschaeftsvorgangDaten == null)
                    {
                        zusaetzlicheGeschaeftsvorgangDaten = new BT_BestandsaktionDaten();
                        ((BT_BestandsaktionDaten)zusaetzlicheGeschaeftsvorgangDaten).SummeUndBeitragsVorgabe = summeUndBeitragsVorgabe;
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(zusaetzlicheGeschaeftsvorgangDaten);
                    }
                    else
                    {
                        ((BT_BestandsaktionDaten)zusaetzlicheGeschaeftsvorgangDaten).SummeUndBeitragsVorgabe = summeUndBeitragsVorgabe;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bearbeitung, ex);
                throw;
            }
        }

        /// <summary>
        /// Versucht aus einer Zeichenkette einen Wert aus der Aufzählung BT_ST_SummeUndBeitragsVorgabe zu erhalten.
        /// </summary>
        /// <param name="wertToParse">[in] Die Zeichenkette mit dem Namen, der interpretiert werden kann.</param>
        /// <param name="summeUndBeitragsVorgabe">[out] Die ermittelte Summen- und Beitragsvorgabe</param>
        /// <returns>Ergebnis der Konvertierung.</returns>
        public static bool TryParseSummeUndBeitragVorgabe(string wertToParse, out BT_ST_SummeUndBeitragsVorgabe summeUndBeitragsVorgabe)
        {
            // Uses ignoreCase true, so a string that differs from an enum member name only in case
            // still parses. A key from the lists below parses only if it matches such a name.
            return Enum.TryParse(wertToParse, true, out summeUndBeitragsVorgabe);
        }

        /// <summary>
        /// Liefert die Vorgabemöglichkeiten
        /// </summary>
        /// <returns>Auswahliste bzw. Vorgabemöglichkeiten</returns>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            // Always returns all seven entries in a fixed order, starting with the product default
            // that Standard also returns. The order matches the overload below when it is given
            // true.
            List<BT_AuswahlEintrag<string>> ret = new BT_List<BT_AuswahlEintrag<string>>();
            ret.Add(new BT_AuswahlEintrag<string>(VorgabeAusProduktSchluessel, VorgabeAusProduktText));
            ret.Add(new BT_AuswahlEintrag<string>(VorgabeAusPotentialSchluessel, VorgabeAusPotentialText));
            ret.Add(new BT_AuswahlEintrag<string>(VorgabeErhoehungsbeitragSchluessel, VorgabeErhoehungsbeitragText));
            ret.Add(new BT_AuswahlEintrag<string>(VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitragSchluessel, VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitragText));
            ret.Add(new BT_AuswahlEintrag<string>(VorgabeErhoehungssummeProzentualSchluessel, VorgabeErhoehungssummeProzentualText));
            ret.Add(new BT_AuswahlEintrag<string>(VorgabeSummenvorgabeMitMindestbeitragSchluessel, VorgabeSummenvorgabeMitMindestbeitragText));
            ret.Add(new BT_AuswahlEintrag<string>(VorgabeErhoehungsbeitragProzentualBruttoSchluessel, VorgabeErhoehungsbeitragProzentualBruttoText));
            return ret;
        }

        /// <summary>
        /// Liefert die Vorgabemöglichkeiten abhängig von der vorhandensein von den Vorvertragsdaten (Vorvertrag - VVD Anlage muss vorhanden sein)
        /// </summary>
        /// <param name="vorvertragsdatenVorhanden">true - Vorvertragsdaten (Vorvertrag - VVD Anlage) vorhanden, false - Vorvertragsdaten nicht vorhanden</param>
        /// <returns>Auswahliste bzw. Vorgabemöglichkeiten</returns>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste(bool vorvertragsdatenVorhanden)
        {
            // The product and csv-file options are always offered.
            List<BT_AuswahlEintrag<string>> ret = new BT_List<BT_AuswahlEintrag<string>>();
            ret.Add(new BT_AuswahlEintrag<string>(VorgabeAusProduktSchluessel, VorgabeAusProduktText));
            ret.Add(new BT_AuswahlEintrag<string>(VorgabeAusPotentialSchluessel, VorgabeAusPotentialText));

            // The five increase-related options are added only when prior-contract data is
            // present. Example: false gives 2 entries (product, csv file), and true gives all 7 in
            // the same order as the parameterless overload.
            if (vorvertragsdatenVorhanden)
            {
                ret.Add(new BT_AuswahlEintrag<string>(VorgabeErhoehungsbeitragSchluessel, VorgabeErhoehungsbeitragText));
                ret.Add(new BT_AuswahlEintrag<string>(VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitragSchluessel, VorgabeErhoehungsbeitragMitHoechstgrenzeUndMaximalbeitragText));
                ret.Add(new BT_AuswahlEintrag<string>(VorgabeErhoehungssummeProzentualSchluessel, VorgabeErhoehungssummeProzentualText));
                ret.Add(new BT_AuswahlEintrag<string>(VorgabeSummenvorgabeMitMindestbeitragSchluessel, VorgabeSummenvorgabeMitMindestbeitragText));
                ret.Add(new BT_AuswahlEintrag<string>(VorgabeErhoehungsbeitragProzentualBruttoSchluessel, VorgabeErhoehungsbeitragProzentualBruttoText));
            }

            return ret;
        }

        /// <summary>
        /// Liefert den Standardwert für die Vorgabemöglichkeiten.
        /// </summary>
        /// <returns>Der Standard innerhalb der Auswahliste.</returns>
        public static BT_AuswahlEintrag<string> Standard()
        {
            // Returns a new instance on each call, matching the first entry of both Auswahlliste
            // overloads. It therefore always names an option that both lists offer.
            return new BT_AuswahlEintrag<string>(VorgabeAusProduktSchluessel, VorgabeAusProduktText);
        }
    }
}
