/*
 * A tariff year holding JAHR, with collections of the contribution, base-contribution and
 * control-table rows that belong to it.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer
{
    using System.Collections.Generic;
    
    public partial class TARIFJAHR
    {
        /// <summary>
        /// Initialising all three collections lets callers add related rows to a new year right
        /// away.
        /// </summary>
        public TARIFJAHR()
        {
            this.BEITRAG = new HashSet<BEITRAG>();
            this.KFZ_GRUNDBEITRAG = new HashSet<KFZ_GRUNDBEITRAG>();
            this.KFZ_STEUERUNGSTABELLE1 = new HashSet<KFZ_STEUERUNGSTABELLE>();
        }
    
        public int JAHR { get; set; }
    
        public virtual ICollection<BEITRAG> BEITRAG { get; set; }
        public virtual ICollection<KFZ_GRUNDBEITRAG> KFZ_GRUNDBEITRAG { get; set; }
        public virtual ICollection<KFZ_STEUERUNGSTABELLE> KFZ_STEUERUNGSTABELLE1 { get; set; }
    }
}
