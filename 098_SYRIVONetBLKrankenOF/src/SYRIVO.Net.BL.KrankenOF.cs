/*
 * Supplies lists of BT_ErfassungsfeldInfo groups for the surface-control interface. The Kompass
 * and Kompakt lists come back empty. The Personen list always starts with the Kunde group and adds
 * the Partner and Kinder groups only when the current data calls for them.
 */
#region

using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;

#endregion

namespace SYRIVO.Net.BL.KrankenOF
{
    #region Using Directives

    

    #endregion

    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Properties

        #region Oberflaechensteuerung

        public virtual List<BT_ErfassungsfeldInfo> GetKompassErfassungsfelder()
        {
            var kompass = new List<BT_ErfassungsfeldInfo>();
            return kompass;
        }

        /// <summary>
        /// _pruefen is never read, and a new empty list is returned on every call.
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetKompaktErfassungsfelder(bool _pruefen)
        {
            var kompaktgruppen = new List<BT_ErfassungsfeldInfo>();
            return kompaktgruppen;
        }

        public virtual List<BT_ErfassungsfeldInfo> GetPersonenErfassungsfelder()
        {
            var personen = new List<BT_ErfassungsfeldInfo>
                               {
                                   GetGruppeKunde(true, true, false, null, false, false, false, false)
                               };


            // The Partner group is added only when KrankenProdukt returns a non-null result for
            // the partner from getPartner.
            if (KrankenProdukt(getPartner()) != null)
            {
                personen.Add(GetGruppePartner(true, null, false, false,false));
            }

            // The Kinder group is added for a count of one or more, so zero or a negative
            // AnzahlKinder skips it.
            if (AnzahlKinder > 0)
            {
                personen.Add(GetGruppeKinder(null, false, false, false));
            }

            return personen;
        } 
        #endregion

        #endregion
    }
}
