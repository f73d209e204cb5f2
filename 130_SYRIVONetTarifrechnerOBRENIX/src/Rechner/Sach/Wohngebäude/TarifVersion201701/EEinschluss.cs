/*
 * Byte-backed enum with a single inclusion, Gartenschutz, whose value is 0.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701
{
    internal enum EEinschluss : byte
    {
        Gartenschutz
    }
}
