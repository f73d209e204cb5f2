/*
 * Plain data record holding a cluster id, two integer keys, a validity date range and a points
 * value, with no validation of any of them.
 */
using System;

namespace SYRIVO.Net.BL.BerufsgruppenScoring
{
    public class BT_Punkt
    {
        public BT_Punkt() { }

        /// <summary>
        /// Copies each argument into its matching property; the parameterless constructor instead
        /// leaves dates at DateTime.MinValue and integers at zero.
        /// </summary>
        public BT_Punkt(int _clusterId, int frageSl, int antwortSl, DateTime _gueltigAb, DateTime _gueltigBis, int _punkte)
        {
            ClusterId = _clusterId;

            FrageSl = frageSl;

            AntwortSl = antwortSl;

            GueltigAb = _gueltigAb;

            GueltigBis = _gueltigBis;

            Punkte = _punkte;
        }

        public int ClusterId { get; set; }

        public int FrageSl { get; set; }

        public int AntwortSl { get; set; }

        public DateTime GueltigAb { get; set; }

        public DateTime GueltigBis { get; set; }

        public int Punkte { get; set; }
    }
}
