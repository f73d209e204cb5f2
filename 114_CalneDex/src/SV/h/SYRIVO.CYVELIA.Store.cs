/*
 * Validates a tab's input fields and, for tabs flagged to calculate or run a health check on
 * moving on, also produces output through the dynamic business object. checkInner reads and checks
 * the tab, runs at most one of a health check, a fresh calculation or reuse of the cached output,
 * then re-reads and re-checks the tab. It returns the tab, the output objects, the response
 * fields, the validity flag and a serialized form of bl.
 */
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using CalneDex.SV.h;
using System;
using System.Collections.Generic;
using System.Linq;
using CalneDex.CYVELIA;

namespace CalneDex.SV.h
{
    public sealed partial class Store : IDisposable
    {
        private static Tuple<BT_ErfassungsfeldInfo, List<BT_AusgabeObjekt>, List<BT_ErfassungsfeldInfo>, bool, string> checkInner(StoreCheckData _scd, Store str, dynamic bl, bool withShitPrefetch, bool checkNextPage)
        {
            BT_ErfassungsfeldInfo first_check = helper.GetTab(_scd.TabName, bl, checkNextPage);
            List<BT_AusgabeObjekt> ergebnis = null;
            List<BT_ErfassungsfeldInfo> respShit = null;
            hlp.getFlatListOfShit(first_check);
            var isOk = hlp.check(first_check, null);

            // The extra step runs only after a passing check, and only for tabs carrying either
            // flag or the "Rechner" tab when str.bl is not "KI".
            if (isOk && ((first_check.Kennzeichen != null &&
                        (first_check.Kennzeichen.Value.HasFlag(BT_Kennzeichen.RechnenBeiWeiter)
                        ||
                        first_check.Kennzeichen.Value.HasFlag(BT_Kennzeichen.GesundheitsPruefungBeiWeiter)))
                        || (first_check.Schluessel == "Rechner" && str.bl != "KI")
               ))
            {
                dynamic temsDingens = null;
                // The health check wins over calculation; its Item2 is null, so it cannot add
                // "Fehler" errors. It gets true only when the next tab is "Abschluss".
                if (first_check.Kennzeichen.HasValue && first_check.Kennzeichen.Value.HasFlag(BT_Kennzeichen.GesundheitsPruefungBeiWeiter))
                    temsDingens = new Tuple<List<BT_AusgabeObjekt>, List<BT_ErfassungsfeldInfo>>(bl.RisikoPruefung((_scd.NextTabName != null && _scd.NextTabName == "Abschluss")), null);
                else if (!str.LastCalcIsCurrent ||
                    (first_check.Kennzeichen.HasValue && first_check.Kennzeichen.Value.HasFlag(BT_Kennzeichen.ImmerRechnenBeiWeiter)))
                {
                    // Setting LastCalcIsCurrent lets later calls reuse str.last_ausgabe unless the
                    // tab always demands recalculation.
                    temsDingens = bl.ErzeugeBildschirmausgabe(_scd.TabName);
                    str.LastCalcIsCurrent = true;
                }
                else
                    temsDingens = new Tuple<List<BT_AusgabeObjekt>, List<BT_ErfassungsfeldInfo>>(str.last_ausgabe, str.last_ausgabe_resp);
                first_check = helper.GetTab(_scd.TabName, bl, true);
                isOk = hlp.check(first_check, null);
                if (temsDingens.Item1 != null)
                {
                    ergebnis = temsDingens.Item1;
                }
                if (temsDingens.Item2 != null)
                {
                    respShit = temsDingens.Item2;
                    // Any response field keyed "Fehler" makes the result invalid, even when field
                    // validation passed.
                    var count = respShit.Count(x => x.Schluessel == "Fehler");
                    if (count > 0)
                        isOk = false;
                }
            }

            return new Tuple<BT_ErfassungsfeldInfo, List<BT_AusgabeObjekt>, List<BT_ErfassungsfeldInfo>, bool, string>(first_check, ergebnis, respShit, isOk, seralize(bl));
        }

    }
}
