using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Bipro.Partner
{
    public partial class BT_Person
    {
        /// <summary>
        /// Rolle der Person im Versicherungsverhältnis; ohne Angabe null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BT_ST_VsPersonenrolle? Rolle { get; set; }
    }
}
