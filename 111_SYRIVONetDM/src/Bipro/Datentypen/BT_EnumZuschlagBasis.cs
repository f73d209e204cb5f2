using System;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Abbildung einer Enum-Wert-Datenkombination für die
    /// Enum-Struktur BT_STE_ZuschlagBasis
    /// </summary>
    [BT_EnumKlasseAttribute]
    public class BT_EnumZuschlagBasis : DM.Basis.BT_EnumItem
    {
        /// <summary>
        /// Methode zum Ermitteln eines Enumitems aus einem Enumwert eines
        /// Enumeratorentyps
        /// </summary>
        /// <param name="enumItem">Enumwert als String</param>
        /// <returns>Enumitem</returns>
        public static DM.Basis.BT_EnumItem GetEnumItem(string enumItem)
        {
            // This class has no members, so every input, including null and empty text, raises the
            // "member not found" exception with that text formatted into the message.
            throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(default(BT_ST_Meldungsart), null, string.Format(Resources.EnummemberNichtGefunden, enumItem)));
        }

        /// <summary>
        /// ctor
        /// </summary>
        public BT_EnumZuschlagBasis()
        {
        }
    }
}
