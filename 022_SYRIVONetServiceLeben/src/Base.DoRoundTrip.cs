/*
 * Builds or reuses a business object for a call, applies optional setup and incoming field data to
 * it, optionally reads one tab's field info, then writes the object back into the call parameters.
 * DoRoundTrip returns the object together with that field info. setInfoVersion marks the stored
 * business object with an online or offline origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Service;

using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.Service.Leben
{
    public static partial class Base<T> 
    {
        public static Tuple<dynamic, BT_ErfassungsfeldInfo> DoRoundTrip(
            CallPara cp,
            List<BT_ErfassungsfeldInfo> dt,
            String TabSchluessel = null,
            Boolean withCheck = false,
            DoSetData doSetData = null,
            getBL eBL = null) 
        {
            dynamic BL = CallPara2BL(cp, eBL);
            BT_ErfassungsfeldInfo eInfo = null;
            Int32 lw = 0;
            const Int32 limitLoop = 10;
            if(BL == null)
            {
                // Besides the first attempt, up to ten more are made; once the tenth retry also
                // yields null, it throws.
                while (lw <= limitLoop) // Schleife toleriert das hackser - nicht laden vom Service
                {
                    BL = CallPara2BL(cp, eBL);
                    if (BL != null)
                        break;
                    lw++;
                    if (lw == limitLoop)
                        throw new System.ApplicationException("Das benötigte BL - Objekt konnte nicht erzeugt werden!");
                }
            }
            Boolean checkError = true;
            if (!typeof(T).Name.Equals("bt_kundendatenbank", StringComparison.CurrentCultureIgnoreCase))
                setNLD(BL, cp);
            // If the delegate returns false, both value-setting branches below are skipped.
            if (doSetData != null)
                checkError = doSetData(BL);
            // Only a boxed Boolean matches, so a null or non-Boolean additionalData leaves
            // Kundenversion alone.
            if (cp.additionalData is Boolean?)
                BL.Kundenversion = (cp.additionalData as Boolean?);

            List<BT_ErfassungsfeldInfo> dtFlat = flatList(dt);
            // Runs when any flattened field carries DBAutomatischErstellen, or when the list is
            // exactly one "Allgemein" entry.
            if (dt != null && checkError)
                if (dtFlat.Any(x => x.Kennzeichen.HasValue ? x.Kennzeichen.Value.HasFlag(BT_Kennzeichen.DBAutomatischErstellen) : false) ||
                    (dt.Count == 1 && (dt[0].Schluessel == "Allgemein")))
                {
                    if (!typeof(T).Name.Contains("BT_BestandsaktionenLebenOF"))
                        modifyAllgIdiot(cp, dt.FirstOrDefault(x => x.Schluessel == "Allgemein"), false);
                    Store s = storeHouse.GetStore(cp);
                    if(s.fetchPara != null)
                    {
                        // Any pending fetch on the store is stopped and detached before values are
                        // set.
                        s.fetchPara.goOn = false;
                        s.fetchPara = null;
                    }
                    BL.SetWert(dt);
                    // Clearing the flag keeps the deletion-request branch below from setting the
                    // same values a second time.
                    checkError = false;
                }
            if (dt != null && checkError)
                if (dtFlat.Any(x => x.DatenPaare != null ? x.DatenPaare.Any(y => y.Schluessel == "hatloeschenwunsch") : false))
                    BL.SetWert(dt);
            if (!String.IsNullOrWhiteSpace(TabSchluessel))
                eInfo = BL.GetTabErfassungsfeld(TabSchluessel, withCheck);
            if (!typeof(T).Name.Contains("BT_BestandsaktionenLebenOF"))
                modifyAllgIdiot(cp, eInfo, true);
            BL2CallPara(BL, cp);
            return new Tuple<dynamic, BT_ErfassungsfeldInfo>(BL, eInfo);
        } // end DoRoundTrip

        public static void setInfoVersion(Object r, CallPara cp)
        {
            Store s = storeHouse.GetStore(cp);
            // Without a stored business object, nothing is set.
            if (s.BusinessObject != null)
            {
                (s.BusinessObject as dynamic).SetzeInfoVersion(ConfigCollection.isonline ? BT_ST_Herkunft.CalneDexOnline_0 : BT_ST_Herkunft.CalneDexOffline_1, cp.IsDirektlink);
            }
        } // end setInfover
    } // end Base<>
} // end namespace
