/*
 * Byte-backed building features for residential building rating, valued by position from 0
 * (Gebäudeleerstand) to 6.
 */
namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.TarifVersion201701
{
    internal enum EGebäudetyp : byte
    {
        Gebäudeleerstand,
        FerienWochenendhaus,
        WeicheDachung,
        Holzbauweise,
        Terror,
        Fußbodenheizung,
        SchwimmbeckenImGebäude
    }
}
