/*
 * Builds the choice list of output file name formats for a business transaction and moves the
 * chosen format between its string form and the typed value held on the transaction. The format is
 * stored on the first BT_BestandsaktionDaten entry in the transaction's
 * ZusaetzlicheGeschaeftsvorgangDaten collection. BestandsaktionsDatenAusGeschaeftsvorgang finds
 * that entry, and the other methods go through it to read or write the value. Create and
 * LiefereAusgabeDateiFormat read the value. FuelleBiPro parses a string and writes it, adding the
 * entry if there is none. Every public method except TryParseAusgabeFormat and Standard logs an
 * exception and rethrows it unchanged.
 */
namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.BestandsaktionLebenBasis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global.Logging;

    /// <summary>
    /// Hilfs-Methoden 
    /// </summary>
    public static class BT_BestandsaktionLebenAuswahllisteAusgabeDateiNameFormat
    {
        /// <summary>
        /// Each format has a key paired with a display text. The keys are the values offered in the
        /// choice list and exposed by the properties below. The texts describe the order of the
        /// file name parts.
        /// </summary>
        private const string AusgabeDateiNameFormatStandardSchluessel                = "Standard";
        private const string AusgabeDateiNameFormatStandardText                      = "Standard (Postleitzahl_Nachname_Vorname_Zeitstempel)";
        private const string AusgabeDateiNameFormatMitVorgestellterAgenturnummerSchluessel = "MitVorgestellterAgenturnummer";
        private const string AusgabeDateiNameFormatMitVorgestellterAgenturnummerText = "Agenturnummer_Nachname_Vorname_Zeitstempel";
        private const string MitVorgestellterVSNRSchluessel = "MitVorgestellterVSNR";
        private const string MitVorgestellterVSNRText = "VSNR_Nachname_Vorname_Berufsgruppe_Zeitstempel";
        private const string MitVorgestellterFremdKZText = "FremdKZ_Nachname_Vorname_Zeitstempel";
        private const string MitVorgestellterFremdKZSchluessel = "MitVorgestellterFremdKZ";
        /// <summary>
        /// Standard
        /// </summary>
        public static string StandardWert
        {
            // Exposes the key so callers can compare a selection without repeating the literal.
            // The three properties below do the same for the other keys.
            get { return AusgabeDateiNameFormatStandardSchluessel; }
        }

        /// <summary>
        /// AgenturnummerWert
        /// </summary>
        public static string MitVorgestellterAgenturnummerWert
        {
            get { return AusgabeDateiNameFormatMitVorgestellterAgenturnummerSchluessel; }
        }

        /// <summary>
        /// MitVorgestellterVSNRWert
        /// </summary>
        public static string MitVorgestellterVSNRWert
        {
            get { return MitVorgestellterVSNRSchluessel; }
        }

        /// <summary>
        /// MitVorgestellterFremdKZWert
        /// </summary>
        public static string MitVorgestellterFremdKZWert
        {
            get { return MitVorgestellterFremdKZSchluessel; }
        }

        /// <summary>
        /// Liefert die BT_BestandsaktionDaten aus dem Geschaefsvorgang
        /// </summary>
        /// <param name="daten">Der Geschaeftsvorgang</param>
        /// <returns>Die Bestandsaktionsdaten oder null.</returns>
        public static BT_BestandsaktionDaten BestandsaktionsDatenAusGeschaeftsvorgang(BT_Geschaeftsvorgang daten)
        {
            try
            {
                // Unlike Create, LiefereAusgabeDateiFormat and FuelleBiPro, this method rejects a
                // null transaction instead of returning an empty result. Those three methods check
                // for null before calling here.
                BT_ArgumentGuard.RequireNotNull(daten, "daten");
                // If the collection holds several BT_BestandsaktionDaten entries, only the first
                // is used. Every read and write in this class therefore works on that same entry.
                BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheGeschaeftsvorgangDaten = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(
                        item => item is BT_BestandsaktionDaten).FirstOrDefault();
                if (zusaetzlicheGeschaeftsvorgangDaten != null)
                {
                    // The filter already ensures the type, so this conversion yields the entry
                    // itself.
                    return zusaetzlicheGeschaeftsvorgangDaten as BT_BestandsaktionDaten;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bearbeitung, ex);
                throw;
            }
        }

        /// <summary>
        /// Erstellung des Eintrags für Ausgabeformat BiPro.
        /// </summary>
        /// <param name="daten">Der Geschäftsvorgang.</param>
        /// <returns>Der Wert.</returns>
        public static string Create(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // A null transaction, a missing entry and an unset format all end in the empty
                    // string below. Callers cannot tell these cases apart from the result.
                    BT_BestandsaktionDaten bestandsaktionsDaten = BestandsaktionsDatenAusGeschaeftsvorgang(daten);
                    if (bestandsaktionsDaten != null)
                    {
                        if (bestandsaktionsDaten.AusgabeDateiNameFormat.HasValue)
                        {
                            BT_ST_BestandsaktionAusgabeDateiNameFormat wert = bestandsaktionsDaten.AusgabeDateiNameFormat.Value;
                            // Returns the enum member name, which TryParseAusgabeFormat can turn
                            // back into the same value.
                            return wert.ToString();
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
        /// <param name="daten">Die Daten vom Geschaeftsvorgang</param>
        /// <returns>Der Wert</returns>
        public static BT_ST_BestandsaktionAusgabeDateiNameFormat? LiefereAusgabeDateiFormat(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    BT_BestandsaktionDaten bestandsaktionsDaten = BestandsaktionsDatenAusGeschaeftsvorgang(daten);
                    if (bestandsaktionsDaten != null)
                    {
                        // The nullable property is passed through as it is, so an entry with no
                        // format set also yields null.
                        return bestandsaktionsDaten.AusgabeDateiNameFormat;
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
        /// Erstellung des Eintrags für AusgabeDateiNameFormat im Geschäftsvorgang.
        /// </summary>
        /// <param name="wert">Der Wert.</param>
        /// <param name="daten">Der Geschäftsvorgang.</param>
        public static void FuelleBiPro(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                BT_ST_BestandsaktionAusgabeDateiNameFormat ausgabeFormat;
                // The call does nothing, without error, when the transaction is null, the string
                // is null or empty, or the string does not parse. An existing format is then left
                // unchanged.
                if (daten != null && !string.IsNullOrEmpty(wert) && TryParseAusgabeFormat(wert, out ausgabeFormat))
                {
                    BT_BestandsaktionDaten bestandsaktionsDaten = BestandsaktionsDatenAusGeschaeftsvorgang(daten);
                    if (bestandsaktionsDaten == null)
                    {
                        // A new entry is created only when none exists. Its other properties keep
                        // their defaults, and it is appended so later lookups find it.
                        bestandsaktionsDaten = new BT_BestandsaktionDaten();
                        bestandsaktionsDaten.AusgabeDateiNameFormat = ausgabeFormat;
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(bestandsaktionsDaten);
                    }
                    else
                    {
                        // Overwrites the format on the first existing entry. Any other data on
                        // that entry is kept.
                        bestandsaktionsDaten.AusgabeDateiNameFormat = ausgabeFormat;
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
        /// Versucht aus einer Zeichenkette einen Wert aus der Aufzählung BT_ST_BestandsaktionAusgabeDateiNameFormat zu erhalten.
        /// </summary>
        /// <param name="wertToParse">[in] Die Zeichenkette mit dem Namen, der interpretiert werden kann.</param>
        /// <param name="ausgabeFormat">[out] Das ermittelte Ausgabeformat für den Dateinamen</param>
        /// <returns>Ergebnis der Konvertierung.</returns>
        public static bool TryParseAusgabeFormat(string wertToParse, out BT_ST_BestandsaktionAusgabeDateiNameFormat ausgabeFormat)
        {
            // Uses ignoreCase true, so a name that differs from an enum member only in case still
            // parses.
            return Enum.TryParse(wertToParse, true, out ausgabeFormat);
        }

        /// <summary>
        /// Liefert die Vorgabemöglichkeiten aus BT_ST_BestandsaktionAusgabeDateiNameFormat.
        /// </summary>
        /// <param name="daten">Der Geschäftsvorgang</param>
        /// <returns>Auswahliste bzw. verfügbare Dateinamenformate</returns>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste(BT_Geschaeftsvorgang daten)
        {
            try
            {
                // This method rejects a null transaction here, then gets the same guard again from
                // BestandsaktionsDatenAusGeschaeftsvorgang.
                BT_ArgumentGuard.RequireNotNull(daten, "daten");

                List<BT_AuswahlEintrag<string>> ret = new BT_List<BT_AuswahlEintrag<string>>();

                BT_BestandsaktionDaten bestandsaktionsDaten = BestandsaktionsDatenAusGeschaeftsvorgang(daten);
                // Without a BT_BestandsaktionDaten entry the list stays empty, not even holding
                // the standard entry.
                if (bestandsaktionsDaten != null)
                {
                    ret.Add(new BT_AuswahlEintrag<string>(AusgabeDateiNameFormatStandardSchluessel, AusgabeDateiNameFormatStandardText));

                    // A null flag counts as false. Example: with the flag null or false the list
                    // holds only Standard. With true it holds four entries, in this order:
                    // Standard, Agenturnummer, FremdKZ, VSNR.
                    if (bestandsaktionsDaten.EvradorBestandsaktion.HasValue && bestandsaktionsDaten.EvradorBestandsaktion == true)
                    {
                        ret.Add(new BT_AuswahlEintrag<string>(AusgabeDateiNameFormatMitVorgestellterAgenturnummerSchluessel, AusgabeDateiNameFormatMitVorgestellterAgenturnummerText));
                        ret.Add(new BT_AuswahlEintrag<string>(MitVorgestellterFremdKZSchluessel, MitVorgestellterFremdKZText));
                        ret.Add(new BT_AuswahlEintrag<string>(MitVorgestellterVSNRSchluessel, MitVorgestellterVSNRText));
                    }
                }

                return ret;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Bearbeitung, ex);
                throw;
            }
        }

        /// <summary>
        /// Liefert den Standardwert für die Vorgabemöglichkeiten.
        /// </summary>
        /// <returns>Der Standard innerhalb der Auswahliste.</returns>
        public static BT_AuswahlEintrag<string> Standard()
        {
            // Returns a new instance on each call, with the same key and text as the first entry
            // of Auswahlliste.
            return new BT_AuswahlEintrag<string>(AusgabeDateiNameFormatStandardSchluessel, AusgabeDateiNameFormatStandardText);
        }
    }
}
