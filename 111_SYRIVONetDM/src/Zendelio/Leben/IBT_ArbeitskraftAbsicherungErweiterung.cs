/*
 * Eleven settable members: eight bool? options, where null means not given and differs from false,
 * a free-text Kombi_KV, an optional whole-number MaxEndalter and a Wartezeit held as a BT_Dauer
 * reference.
 */
using SYRIVO.Net.DM.Bipro.Tarifierung;


namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Individuelle Erweiterung zur BT_ArbeitskraftAbsicherung.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Konzept V3.0
    /// </para>
    /// </remarks>
    public interface IBT_ArbeitskraftAbsicherungErweiterung
    {

        bool? BeitragsrueckgewaehrAusVoreinstellungen { get; set; }

        bool? Dienstunfaehigkeit { get; set; }
        bool? Soldatenklausel    { get; set; }
        bool? FairFirstPolice    { get; set; }
        bool? TrixiJN            { get; set; }
        bool? KombiKTBU          { get; set; }
        bool? Rollstuhlklausel   { get; set; }

        bool? Wechseloption { get; set; }
        string Kombi_KV     { get; set; }

        int? MaxEndalter      { get; set; }
        BT_Dauer Wartezeit    { get; set; }

    }

}
