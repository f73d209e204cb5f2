/*
 * Pairs a nullable BT_ST_Versorgungsart with a BT_List of BT_VerlaufsEintrag, so a Barwert is
 * carried as a series of entries, not one number.
 */
using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;


namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Barwert eines/einer Anspruchs/Anwartschaft, oder Versorgungsausgleich.
    /// </summary>
    public interface IBT_Barwert
    {

        BT_ST_Versorgungsart? ArtID { get; set; }

        BT_List<BT_VerlaufsEintrag> Wert { get; set; }

    }

}
