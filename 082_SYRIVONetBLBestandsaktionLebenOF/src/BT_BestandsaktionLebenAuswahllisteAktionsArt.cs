/*
 * Converts between a nullable flag, EvradorBestandsaktion, and one of two display strings,
 * "zentral" or "dezentral". The flag sits on the first BT_BestandsaktionDaten entry in the list of
 * additional business data of a Geschaeftsvorgang. Create and LiefereBestandsaktionAktionsArt read
 * the flag the same way and differ only in their fallback: Create returns an empty string,
 * LiefereBestandsaktionAktionsArt returns "zentral". FuelleBiPro writes the flag back from a
 * chosen string and adds the entry if it is missing. Auswahlliste supplies the two strings as
 * choices, so a selected value fits FuelleBiPro directly.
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
    /// TBesitzaktion 12_AktionsArt
    /// </summary>
    public static class BT_BestandsaktionLebenAuswahllisteAktionsArt
    {
        /// <summary>
        /// Anzeigetext für eine zentrale Aktion
        /// </summary>
        public static readonly string AktionsArtAnzeigeTextZentral = "zentral";
        /// <summary>
        /// Anzeigetext für eine dezentrale Aktion
        /// </summary>
        public static readonly string AktionsArtAnzeigeTextDezentral = "dezentral";

        /// <summary>
        /// Ermittelt den Wert aus den Businessdaten
        /// </summary>
        public static string Create(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // Only the first entry of type BT_BestandsaktionDaten counts, and any further
                    // such entries are ignored. If the list itself is null, Where throws, and the
                    // catch block below handles that exception.
                    BT_ZusaetzlicheGeschaeftsvorgangDaten item = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(eintrag => eintrag is BT_BestandsaktionDaten).FirstOrDefault();
                    if (item != null)
                    {
                        BT_BestandsaktionDaten bestandsaktion = item as BT_BestandsaktionDaten;
                        if (bestandsaktion != null) 
                        {
                            // A null flag means no value is set, so control falls through to the
                            // shared fallback below.
                            if (bestandsaktion.EvradorBestandsaktion != null)
                            {
                                // Example: a flag of true gives "zentral" and false gives
                                // "dezentral".
                                if (bestandsaktion.EvradorBestandsaktion == true)
                                {
                                    return AktionsArtAnzeigeTextZentral;
                                }
                                return AktionsArtAnzeigeTextDezentral;
                            }
                        }
                    }
                }
                // Null data, no matching entry and a null flag all give the same empty string, so
                // the caller cannot tell these cases apart.
                return string.Empty;
            }
            catch (Exception ex)
            {
                // The exception is logged under the BO area and then rethrown, so the caller still
                // sees the failure.
                Log4BT.Fehler(BT_LogBereich.BO, ex);
                throw ex;
            }
        }

		/// <summary>
		/// Liefert die Aktionsart aus den Businessdaten; ist kein Wert gesetzt, wird "zentral" geliefert.
		/// </summary>
		/// <param name="daten"></param>
		/// <returns></returns>
		public static string LiefereBestandsaktionAktionsArt(BT_Geschaeftsvorgang daten)
		{
			try
			{
				if (daten != null)
				{
					BT_ZusaetzlicheGeschaeftsvorgangDaten item = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(eintrag => eintrag is BT_BestandsaktionDaten).FirstOrDefault();
					if (item != null)
					{
						BT_BestandsaktionDaten bestandsaktion = item as BT_BestandsaktionDaten;
						if (bestandsaktion != null)
						{
							if (bestandsaktion.EvradorBestandsaktion != null)
							{
								if (bestandsaktion.EvradorBestandsaktion == true)
								{
									return AktionsArtAnzeigeTextZentral;
								}
								return AktionsArtAnzeigeTextDezentral;
							}
						}
					}
				}
				// Unlike Create, every case with no value, including null data, yields "zentral",
				// the same text a flag of true gives.
				return AktionsArtAnzeigeTextZentral;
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
                // Null data or a null or empty value leaves the business data unchanged, and no
                // entry is created.
                if (daten != null && !string.IsNullOrEmpty(wert))
                {
                    bool evradorBestandsaktion = false;

                    // The comparison ignores case, so "ZENTRAL" sets true. Any other non-empty
                    // text, including "dezentral" and unrecognised input, sets false.
                    if (wert.Equals(AktionsArtAnzeigeTextZentral,StringComparison.OrdinalIgnoreCase))
                    {
                        evradorBestandsaktion = true;
                    }

					BT_ZusaetzlicheGeschaeftsvorgangDaten item = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(eintrag => eintrag is BT_BestandsaktionDaten).FirstOrDefault();
					// An entry is created only when none exists, so repeated calls update the same
					// entry instead of adding duplicates.
					if (item == null)
					{
                        item = new BT_BestandsaktionDaten();
                        ((BT_BestandsaktionDaten)item).EvradorBestandsaktion = evradorBestandsaktion;
                        daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(item);
					}
					else
					{
						 ((BT_BestandsaktionDaten)item).EvradorBestandsaktion = evradorBestandsaktion;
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
			// Each choice uses the same string as value and as display text. A selected value
			// therefore goes straight into FuelleBiPro and matches what Create returns for the
			// same flag.
			List<BT_AuswahlEintrag<string>> liste = new BT_List<BT_AuswahlEintrag<string>>();

			liste.Add(new BT_AuswahlEintrag<string>(AktionsArtAnzeigeTextZentral, AktionsArtAnzeigeTextZentral));
			liste.Add(new BT_AuswahlEintrag<string>(AktionsArtAnzeigeTextDezentral, AktionsArtAnzeigeTextDezentral));
			return liste;
		}
	}
}
