/*
 * Four application kinds numbered 0 to 3; Online is the default, and the explicit 3 on
 * B2C_Direktabschluss matches its position.
 */
namespace SYRIVO.Net.Global.Konfiguration
{
    public enum AnwendungsTyp
    {
        Online = 0,
        Offline,
        Play,
        B2C_Direktabschluss = 3,
    }
}
