/*
 * Holds an optional amount, interest rate and BT_ST_VorgabeBeitragsdepot choice, plus a withdrawal
 * duration (BT_Dauer) and a withdrawal amount (BT_Beitrag).
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;


namespace SYRIVO.Net.DM.Zendelio.Leben
{

    public interface IBT_Beitragsdepot
    {

        decimal? Wert     { get; set; }
        decimal? Zinssatz { get; set; }

        BT_ST_VorgabeBeitragsdepot? Vorgabe { get; set; }

        BT_Dauer Entnahmedauer  { get; set; }
        BT_Beitrag Entnahmebetrag { get; set; }

    }

}
