/*
 * A tariff variant with an ID and a description, linked to contribution and base-contribution
 * rows.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer
{
    using System.Collections.Generic;
    
    public partial class TARIFVARIANTE
    {
        /// <summary>
        /// Both collections begin as empty HashSets, so code can add rows without first checking
        /// for null.
        /// </summary>
        public TARIFVARIANTE()
        {
            this.BEITRAG = new HashSet<BEITRAG>();
            this.KFZ_GRUNDBEITRAG = new HashSet<KFZ_GRUNDBEITRAG>();
        }
    
        public int ID { get; set; }
        public string BESCHREIBUNG { get; set; }
    
        public virtual ICollection<BEITRAG> BEITRAG { get; set; }
        public virtual ICollection<KFZ_GRUNDBEITRAG> KFZ_GRUNDBEITRAG { get; set; }
    }
}
