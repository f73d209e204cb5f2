/*
 * Builds the consultation date and place text for the base letters and decides whether output
 * block BA871_008 is printed. LiefereBeratungsOrtUndDatum joins the place from LiefereBeratungsOrt
 * with the date from LiefereBeratungsDatum. Both receive the same employer and general
 * consultation objects. AusgabeBA871_008 works on its own, reading only the data recorded about
 * ending an insurance.
 */
#region using

using System;
using System.Data.Common;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;

using SYRIVO.Net.BL.SteuerRechner;

using SYRIVO.Net.Global;
#endregion

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        #region Beratung
        /// <summary>
        /// Liefert für die Basisbriefe (R860 bzw. R861) Ausgabe das Beratungsdatum
        /// </summary>
        public String LiefereBeratungsDatum(BT_Beratung _beratung, BT_BeratungArbeitgeber _arbeitgeber = null)
        {
            String vErgebnis = "";
            // Today's date with the time cut off. It is used whenever no stored consultation date
            // is available.
            DateTime vToday = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            // The employer consultation takes precedence: when it is passed in, _beratung is
            // ignored even if that object holds a date.
            if (_arbeitgeber != null)
            {
                // A stored date is formatted with the current culture's short date format, while
                // the fallback always uses the fixed pattern. For example, day 5 of month 3
                // becomes "05.03.yyyy".
                if (_arbeitgeber.DatumDerBeratung_DateTime != null)
                    vErgebnis += ((DateTime)_arbeitgeber.DatumDerBeratung_DateTime).ToShortDateString();
                else
                    vErgebnis += vToday.ToString("dd.MM.yyyy");
            }
            else if (_beratung != null)
            {
                if (_beratung.DatumDerBeratung_DateTime != null)
                    vErgebnis += ((DateTime)_beratung.DatumDerBeratung_DateTime).ToShortDateString();
                else
                    vErgebnis += vToday.ToString("dd.MM.yyyy");
            }
            else
            {
                // With neither object passed in, the result is always today's date.
                vErgebnis += vToday.ToString("dd.MM.yyyy");
            }

            return vErgebnis;
        }

        /// <summary>
        /// Liefert für die Basisbriefe (R860 bzw. R861) Ausgabe den Beratungsort und das Datum der Beratung
        /// </summary>
        public String LiefereBeratungsOrtUndDatum(BT_Beratung _beratung, BT_BeratungArbeitgeber _arbeitgeber)
        {
            String vErgebnis = "";

            vErgebnis = LiefereBeratungsOrt(_beratung, _arbeitgeber);

            // The separator is added only after a non-blank place, so a missing place yields just
            // the date and not a leading ", ".
            if (!String.IsNullOrWhiteSpace(vErgebnis))
                vErgebnis += ", ";

            vErgebnis += LiefereBeratungsDatum(_beratung, _arbeitgeber);

            return vErgebnis;
        }

        public bool AusgabeBA871_008(BT_BeratungArbeitgeber _beratungsAg)
        {
            // Without an employer consultation or its termination data, the method returns false.
            if (_beratungsAg != null && _beratungsAg.BeratungBeendigungVersicherung != null)
            {
                BT_BeratungBeendigungVersicherung vBeratungsInfo = _beratungsAg.BeratungBeendigungVersicherung;

                // Returns true as soon as the insurance is explicitly not to continue, any listed
                // disadvantage flag is set, or a free-text disadvantage was entered. The order of
                // the checks only decides which one ends the chain first, not the result.
                if (vBeratungsInfo.SollVersicherungWeiterbestehen == false)
                    return true;
                else if (vBeratungsInfo.HaftungArbeitgeber == true)
                    return true;
                else if (vBeratungsInfo.NeueAbschlusskosten == true)
                    return true;
                else if (vBeratungsInfo.NeueProvisionskosten == true)
                    return true;
                else if (vBeratungsInfo.Stornokosten == true)
                    return true;
                else if (vBeratungsInfo.VerlustHoherGarantieverzinsung == true)
                    return true;
                else if (vBeratungsInfo.WegfallVersicherterRisiken == true)
                    return true;
                else if (vBeratungsInfo.NeueGesundheitspruefung == true)
                    return true;
                else if (vBeratungsInfo.HoehererBeitrag == true)
                    return true;
                else if (vBeratungsInfo.SteuerlicheAuswirkung == true)
                    return true;
                else if (!String.IsNullOrWhiteSpace(vBeratungsInfo.NachteilFreieEingabe))
                    return true;
            }
            // Reached when no condition holds, so BA871_008 is not printed.
            return false;
        }
        #endregion
    }
}
