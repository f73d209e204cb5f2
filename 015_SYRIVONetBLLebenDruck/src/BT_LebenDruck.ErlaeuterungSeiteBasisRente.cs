/*
 * Runs a fixed chain of block-appending calls, each passed the shared m_inhaltsverzeichnis by
 * reference so any step can change it before the next one runs.
 */
using SYRIVO.Net.DM.Bipro.Leben;

using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        private void erlaeuterungSeiteBasisRente()
        {
            AnhaengenBausteineC_Verlaufswerte_Ueberschuss(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteineC3(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteineC3a(_hvProd, ref m_inhaltsverzeichnis);
            AnhaengenBausteineC3b(_hvProd, ref m_inhaltsverzeichnis);
            // C4 and C5 get _elProdHv, while the other five calls get _hvProd.
            AnhaengenBausteinC4(_elProdHv, ref m_inhaltsverzeichnis);
            AnhaengenBausteinC5(_elProdHv, ref m_inhaltsverzeichnis);
            AnhaengenBausteinC6(_hvProd, ref m_inhaltsverzeichnis);
        }
    }
}
