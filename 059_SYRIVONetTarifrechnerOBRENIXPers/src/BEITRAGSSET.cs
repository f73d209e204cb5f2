/*
 * A named set that groups contribution rows, base contributions and control-table rows through
 * three collections.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer
{
    using System.Collections.Generic;
    
    public partial class BEITRAGSSET
    {
        /// <summary>
        /// Starts each collection as an empty HashSet, so new instances can take Add calls without
        /// a null check.
        /// </summary>
        public BEITRAGSSET()
        {
            this.BEITRAG = new HashSet<BEITRAG>();
            this.KFZ_GRUNDBEITRAG = new HashSet<KFZ_GRUNDBEITRAG>();
            this.KFZ_STEUERUNGSTABELLE1 = new HashSet<KFZ_STEUERUNGSTABELLE>();
        }
    
        public int ID { get; set; }
        public string BESCHREIBUNG { get; set; }
    
        public virtual ICollection<BEITRAG> BEITRAG { get; set; }
        public virtual ICollection<KFZ_GRUNDBEITRAG> KFZ_GRUNDBEITRAG { get; set; }
        public virtual ICollection<KFZ_STEUERUNGSTABELLE> KFZ_STEUERUNGSTABELLE1 { get; set; }
    }
}
