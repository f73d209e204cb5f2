/*
 * Adds three settable boolean flags to the nested VertragInfo class as part of its partial
 * declaration.
 */
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : LebenBasis.BT_LebenBasis
    {
        internal partial class VertragInfo
        {
            /// <summary>
            /// Like the two flags below, this auto-property reads false until something sets it.
            /// </summary>
            public bool ZulageAnteilig { get; set; }
            public bool Dauerantrag { get; set; }
            public bool Wiederinkraftsetzung { get; set; }
        }
    }
}
