/*
 * Gives read-only access to a list of print info entries and a file name, each returned directly
 * from its private field.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.BavDruck
{
    /// <summary>
    /// Business Logik für die Drucklisten im BAV-Bereich.
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// The list instance itself is returned, not a copy, so changes callers make to it affect
        /// this object.
        /// </summary>
        public List<BT_DruckInfo> VariantenListe
        {
            get { return m_variantenListe; }
        }

        public string ElmevexDateiName
        {
            get { return m_elmevexDateiName; }
        }

    }
}
