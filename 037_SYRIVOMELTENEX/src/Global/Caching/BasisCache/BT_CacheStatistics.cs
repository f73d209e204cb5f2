/*
 * A plain snapshot of cache counters that BT_SimpleCache.GetCacheStats fills from its protected
 * fields; ToString renders it as readable text for logs or tests.
 */
using System;
using System.Text;

namespace SYRIVO.Meltenex.Global.Caching.BasisCache
{
    public class BT_CacheStatistics
    {
        public int OccupiedElements { get; set; }
        public int EmptyElements { get; set; }
        public int CacheReads { get; set; }
        public int CacheWrites { get; set; }
        public int CacheHits { get; set; }
        public int CacheMisses { get; set; }

        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            
            // Six lines in a fixed order, each as "Name : value". AppendLine ends every line with
            // Environment.NewLine, so the result ends with a newline.
            retVal.AppendLine(String.Format("OccupiedElements : {0}", this.OccupiedElements));
            retVal.AppendLine(String.Format("EmptyElements : {0}", this.EmptyElements));
            retVal.AppendLine(String.Format("CacheReads : {0}", this.CacheReads));
            retVal.AppendLine(String.Format("CacheWrites : {0}", this.CacheWrites));
            retVal.AppendLine(String.Format("CacheHits : {0}", this.CacheHits));
            retVal.AppendLine(String.Format("CacheMisses : {0}", this.CacheMisses));

            return retVal.ToString();
        }
    }
}
