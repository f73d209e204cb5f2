namespace SYRIVO.Net.BL.AnalyseDruck
{
    using SYRIVO.Net.BL.BasisDruck;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.BL.VersorgungBasis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Druck;


    /// <summary>
    /// In dieser Klasse sind alle Drucke oder Dokumente enthalten,
    /// die im Zusammenhang mit Analyse stehen.
    /// </summary>
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
    }
}
