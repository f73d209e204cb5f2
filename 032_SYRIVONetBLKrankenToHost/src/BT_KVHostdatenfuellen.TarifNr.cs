/*
 * Gives each tariff a 1-based number as text, in the order its ID is first seen, and keeps that
 * order in the shared list m_tarifIDs across calls.
 */
using System;
using System.Collections.Generic;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.BL.KrankenToHost
{
    public partial class BT_KVHostdatenfuellen : BT_Basis
    {

        #region private Methoden
        private String GetTarifNr(BT_Tarif _tarif)
        {
            // The list is created on first use, so the first tariff gets "1".
            if(m_tarifIDs == null)
            {
                m_tarifIDs = new List<String>();
            }

            int z = 1;
            // A linear search where z tracks the 1-based position, so a repeated ID returns its
            // earlier number.
            foreach(String s in m_tarifIDs)
            {
                if(s == _tarif.ID)
                {
                    return z.ToString();
                }
                z++;
            }

            // An unseen ID is appended, so the third distinct ID gets "3".
            m_tarifIDs.Add(_tarif.ID);
            return m_tarifIDs.Count.ToString();
        }
        #endregion private Methoden
    }
}
