/*
 * Declares the LogArt enumeration, giving each member a fixed integer from 0 to 4.
 */
namespace SYRIVO.MELTENEX
{
    public enum LogArt
    {
        Datei = 0,
        EventLog = 1,
        Console = 2,
        Test = 3,
        Cache = 4
    }
}
