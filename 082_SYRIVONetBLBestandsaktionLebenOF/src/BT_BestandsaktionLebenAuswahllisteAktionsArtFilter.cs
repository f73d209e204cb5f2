/*
 * Converts between a nullable flag, BestandslisteEinschraenken, and the display strings "zentral"
 * or "dezentral". It follows the same pattern as the AktionsArt class and works on the same first
 * BT_BestandsaktionDaten entry of a Geschaeftsvorgang, but touches only this second flag. Create
 * reads the flag and returns an empty string when no value is found, while
 * LiefereBestandsaktionAktionsArt reads it the same way but falls back to "zentral". FuelleBiPro
 * sets the flag from a chosen string and adds the entry if it is missing. Auswahlliste offers the
 * two strings as choices. Every method except Auswahlliste logs an exception under the BO area and
 * then rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// TBestandsaktion 16_AktionsArtFilter
    /// </summary>
    public static class BT_BestandsaktionLebenAuswahllisteAktionsArtFilter
    {
        /// <summary>
        /// Anzeigetext für den zentralen Filter
        /// </summary>
        public static readonly string AktionsArtFilterAnzeigeTextZentral = "zentral";
        /// <summary>
        /// Anzeigetext für den dezentralen Filter
        /// </summary>
        public static readonly string AktionsArtFilterAnzeigeTextDezentral = "dezentral";

        /// <summary>
        /// Ermittelt den Wert aus den Businessdaten
        /// </summary>
        public static string Create(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // Only the first BT_BestandsaktionDaten entry is read. The AktionsArt class
                    // reads its own flag from that same entry.
                    BT_ZusaetzlicheGeschaeftsvorgangDaten item = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(zusatzDaten => zusatzDaten is BT_BestandsaktionDaten).FirstOrDefault();
                    if (item != null)
                    {
                        BT_BestandsaktionDaten bestandsaktion = item as BT_BestandsaktionDaten;
                        if (bestandsaktion != null)
                        {
                            // A null flag counts as unset and falls through to the empty-string
                            // result, just like missing data or a missing entry.
                            if (bestandsaktion.BestandslisteEinschraenken != null)
                            {
                                // Example: BestandslisteEinschraenken of true yields "zentral" and
                                // false yields "dezentral".
                                if (bestandsaktion.BestandslisteEinschraenken == true)
                                {
                                    return AktionsArtFilterAnzeigeTextZentral;
                                }
                                return AktionsArtFilterAnzeigeTextDezentral;
                            }
                        }
                    }
                }
                // The empty string signals that no filter value could be determined, whatever the
                // reason.
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Logging before the rethrow keeps a record of the failure while the caller still
                // receives the exception.
                Log4BT.Fehler(BT_LogBereich.BO, ex);
                throw ex;
            }
        }

		/// <summary>
		/// Liefert den Aktionsart-Filter aus den Businessdaten; ist kein Wert gesetzt, wird "zentral" geliefert.
		/// </summary>
		/// <param name="daten"></param>
		/// <returns></returns>
		public static string LiefereBestandsaktionAktionsArt(BT_Geschaeftsvorgang daten)
		{
			try
			{
				if (daten != null)
				{
					BT_ZusaetzlicheGeschaeftsvorgangDaten item = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(zusatzDaten => zusatzDaten is BT_BestandsaktionDaten).FirstOrDefault();
					if (item != null)
					{
						BT_BestandsaktionDaten bestandsaktion = item as BT_BestandsaktionDaten;
						if (bestandsaktion != null)
						{
							// The read follows Create exactly, and only the fallback further down
							// differs.
							if (bestandsaktion.BestandslisteEinschraenken != null)
							{
								if (bestandsaktion.BestandslisteEinschraenken == true)
								{
									return AktionsArtFilterAnzeigeTextZentral;
								}
								return AktionsArtFilterAnzeigeTextDezentral;
							}
						}
					}
				}
				// With null data, no entry or a null flag, the result is "zentral", which is the
				// text shown for a restricted stock list.
				return AktionsArtFilterAnzeigeTextZentral;
			}
			catch (Exception ex)
			{
				Log4BT.Fehler(BT_LogBereich.BO, ex);
				throw ex;
			}
		}

        /// <summary>
        /// Füllen BiPro Daten
        /// </summary>
        public static void FuelleBiPro(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                // Null data or an empty value leaves the business data as it is.
                if (daten != null && !string.IsNullOrEmpty(wert))
                {
                    bool bestandslisteEinschraenken = false;

                    // The match ignores case. Example: "Zentral" sets true, while "dezentral" or
                    // any other non-empty text sets false.
                    if (wert.Equals(AktionsArtFilterAnzeigeTextZentral, StringComparison.OrdinalIgnoreCase))
                    {
                        bestandslisteEinschraenken = true;
                    }

                    // If the AktionsArt class already created the entry, it is reused here and its
                    // EvradorBestandsaktion stays untouched, so the two flags can be filled in
                    // either order.
                    BT_ZusaetzlicheGeschaeftsvorgangDaten item = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(zusatzDaten => zusatzDaten is BT_BestandsaktionDaten).FirstOrDefault();
                    if (item == null)
                    {
                        // A new entry has only the filter flag set; its EvradorBestandsaktion
                        // stays at the default of the new object.
                        item = new BT_BestandsaktionDaten();
                        ((BT_BestandsaktionDaten)item).BestandslisteEinschraenken = bestandslisteEinschraenken;
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(item);
                    }
                    else
                    {
                        ((BT_BestandsaktionDaten)item).BestandslisteEinschraenken = bestandslisteEinschraenken;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BO, ex);
                throw ex;
            }
        }
		/// <summary>
		/// Gibt die Auswahlliste zurück.
		/// </summary>
		/// <returns></returns>
		public static List<BT_AuswahlEintrag<string>> Auswahlliste()
		{
			// Value and display text are the same string, so the chosen entry can be passed to
			// FuelleBiPro unchanged.
			List<BT_AuswahlEintrag<string>> liste = new BT_List<BT_AuswahlEintrag<string>>();

			liste.Add(new BT_AuswahlEintrag<string>(AktionsArtFilterAnzeigeTextZentral, AktionsArtFilterAnzeigeTextZentral));
			liste.Add(new BT_AuswahlEintrag<string>(AktionsArtFilterAnzeigeTextDezentral, AktionsArtFilterAnzeigeTextDezentral));
			return liste;
		}
	}
}
