namespace OBRENIX.BusinesslogikOBRENIX.TALNETIX_BL_Datenbank.BusinesslogikEntität
{
    using System.Collections.Generic;
    
    /// <summary>
    /// Holds a group, keyed by a string number, and the type-class rows linked to it.
    /// </summary>
    public class Konzern
    {
        public Konzern()
        {
            // The link collection starts empty rather than null, so items can be added to a new
            // instance straight away.
            this.Typklasse = new HashSet<Typklasse>();
        }
    
        public string Konzernnummer { get; set; }
        public string Bezeichnung { get; set; }
    
        public virtual ICollection<Typklasse> Typklasse { get; set; }
    }
}
