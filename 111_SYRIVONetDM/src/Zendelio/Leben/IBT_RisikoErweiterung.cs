/*
 * Holds one unmarked BT_Arbeitsunfaehigkeit reference and nothing else.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben
{
    public interface IBT_RisikoErweiterung
    {
        BT_Arbeitsunfaehigkeit Arbeitsunfaehigkeit { get; set; }
    }
}
