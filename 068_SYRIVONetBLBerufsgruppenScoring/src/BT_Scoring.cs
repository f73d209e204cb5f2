/*
 * Plain data record pairing a cluster id and validity date range with two integer limits, set only
 * positionally by the second constructor.
 */
using System;

namespace SYRIVO.Net.BL.BerufsgruppenScoring
{
    public class BT_Scoring
    {
        public BT_Scoring() { }

        /// <summary>
        /// Order matters: the fourth argument becomes MaxBgBesser and the fifth MaxBgSchlechter;
        /// both are int, so swapping them still compiles.
        /// </summary>
        public BT_Scoring(int _clusterId, DateTime _gueltigAb,  DateTime _gueltigBis, int _maxBgBesser, int _maxBgSchlechter)
        {
            ClusterId = _clusterId;

            GueltigAb = _gueltigAb;

            GueltigBis = _gueltigBis;

            MaxBgBesser = _maxBgBesser;

            MaxBgSchlechter = _maxBgSchlechter;
        }
        public int ClusterId { get; set; }

        public DateTime GueltigAb { get; set; }

        public DateTime GueltigBis { get; set; }


        public int MaxBgBesser { get; set; }

        public int MaxBgSchlechter { get; set; }

    }
}
