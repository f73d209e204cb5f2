/*
 * A tariff generation whose only scalar value is DATUM, linked to contribution and
 * base-contribution rows.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer
{
    using System;
    using System.Collections.Generic;
    
    public partial class TARIFGENERATION
    {
        /// <summary>
        /// Empty HashSets keep both collections non-null on new instances.
        /// </summary>
        public TARIFGENERATION()
        {
            this.BEITRAG = new HashSet<BEITRAG>();
            this.KFZ_GRUNDBEITRAG = new HashSet<KFZ_GRUNDBEITRAG>();
        }
    
        public System.DateTime DATUM { get; set; }
    
        public virtual ICollection<BEITRAG> BEITRAG { get; set; }
        public virtual ICollection<KFZ_GRUNDBEITRAG> KFZ_GRUNDBEITRAG { get; set; }
    }
}
