/*
 * Plain data record tying an integer change value to a points range with inclusive-named bounds, a
 * cluster id and a validity date range.
 */
using System;

namespace SYRIVO.Net.BL.BerufsgruppenScoring
{
    public class BT_Veraenderung
    {
        public BT_Veraenderung() { }

        /// <summary>
        /// Stores the last argument, _veraenderung, in ScVeraenderung; every other argument goes
        /// unchecked into the property of matching name, so nothing keeps PunktMinIncl at or below
        /// PunktMaxIncl.
        /// </summary>
        public BT_Veraenderung(int _clusterId, int _punktMinIncl, int _punktMaxIncl, DateTime _gueltigAb, DateTime _gueltigBis, int _veraenderung)
        {
            ClusterId = _clusterId;
            
            PunktMinIncl = _punktMinIncl;

            PunktMaxIncl = _punktMaxIncl;

            GueltigAb = _gueltigAb;

            GueltigBis = _gueltigBis;

            ScVeraenderung = _veraenderung;
        }
        public int ClusterId { get; set; }

        public int PunktMinIncl { get; set; }

        public int PunktMaxIncl { get; set; }

        public DateTime GueltigAb { get; set; }

        public DateTime GueltigBis { get; set; }

        public int ScVeraenderung { get; set; }
    }
}
