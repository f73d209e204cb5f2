/*
 * Turns a list of header/value pairs into a BT_Antrag. The pairs are first mapped onto a
 * BT_CsvZeile, and BestueckeBiPROKlassen then fills the request from that row, taking an existing
 * request into account. No exception escapes: every failure comes back as false plus a message in
 * meldung.
 */
namespace BestandsaktionLebenCsv
{
    using System;
    using System.Collections.Generic;

    using SYRIVO.Net.DM.Bipro.Tarifierung;

    /// <summary>
    /// CSV-Dateien zur Übernahme in die BiPRO-Struktur einlesen.
    /// </summary>
    public class BT_BestandsaktionLebenCSVReader
    {

        public BT_BestandsaktionLebenCSVReader()
        {}

        /// <summary>
        /// CSV-Daten einlesen und den Antrag erstellen.
        /// </summary>
        /// <param name="daten">Einzulesende CSV-Daten</param>
        /// <param name="antrag">Erstellter Antrag</param>
        /// <param name="meldung">Status-Meldung</param>
        /// <param name="aAntrag">Vorhandener Antrag</param>
        /// <returns>true, wenn der Antrag erstellt werden konnte</returns>
        public bool TryParseCSVDaten(List<BT_BestandsaktionLebenCSVItem> daten, out BT_Antrag antrag, out string meldung, BT_Antrag aAntrag)
        {
            // Both out parameters are assigned before anything can throw, so every return path has
            // them set. On success meldung stays empty.
            antrag = new BT_Antrag();
            meldung = string.Empty;

            try
            {
                var csvZeile = new BT_CsvZeile(daten);

                string bestueckungsMeldung = string.Empty;
                BestueckeBiPROKlassen bestueckeBipro =  new BestueckeBiPROKlassen();
                // antrag is passed by ref, so BestueckeAntrag can replace the fresh instance. On
                // false, its message is returned and antrag keeps whatever it holds at that point.
                if(!bestueckeBipro.BestueckeAntrag(ref antrag, csvZeile, out bestueckungsMeldung, aAntrag))
                {
                    meldung = bestueckungsMeldung;
                    return false;
                }

                return true;
            }
            catch (IndexOutOfRangeException exAusnahme)
            {
                // Reports the exception as a probable mismatch in the CSV layout and appends the
                // full exception text. antrag is nulled so that no partly filled request is
                // returned.
                meldung =   string.Format("IndexOutOfRangeException - Der Aufbau der csv-Datei stimmt wohl nicht !!!!\n siehe  Exception:\n {0} ", exAusnahme.ToString());
                antrag = null;
                return false;
            }
            catch (Exception exAusnahme)
            {
                // Any other exception yields its full text as meldung and a null antrag.
                meldung = exAusnahme.ToString();
                antrag = null;
                return false;
            }
        }

    }
}
