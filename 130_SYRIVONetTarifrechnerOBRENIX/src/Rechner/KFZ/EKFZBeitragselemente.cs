namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ
{
    /// <summary>
    /// ElementIds der Kfz-Beitragstabelle für die Beiträge, Zuschläge und Abschläge, die neben dem
    /// Grundbeitrag (Grundbeitragstabelle) aus der Beitragstabelle gelesen werden.
    /// </summary>
    /// <remarks>
    /// Aufbau: Beiträge 2001000 ff., Zuschläge 5001000 ff., Abschläge 6001000 ff., je Element in
    /// Tausenderschritten; Varianten eines Abschlags (z.B. Wohneigentum ja/nein) liegen nebeneinander.
    /// </remarks>
    internal enum EKFZBeitragselemente
    {
        BeitragInsassenunfallversicherungTodesfall = 2001000,
        BeitragInsassenunfallversicherungInvaliditaet = 2002000,
        BeitragSOFORTSERVICEUnfall = 2003000,
        BeitragFaktorbeitragsanpassung = 2004000,

        ZuschlagSchutzbrief = 5001000,
        ZuschlagUnfallhilfe = 5002000,
        ZuschlagFahrerschutz = 5003000,
        ZuschlagKaskoPlus = 5004000,
        ZuschlagGroberFahrlaessigkeit = 5005000,
        ZuschlagErweiterterauslandschutz = 5006000,
        ZuschlagSonderaufbau = 5007000,

        AbschlagFahrzeugAlter1 = 6001000,
        AbschlagHalterGleichVN = 6002000,
        AbschlagJungeNutzer1 = 6003000,
        AbschlagJungeNutzerUnter25 = 6004000,
        AbschlagNeueHalterInnenjunge = 6005000,
        AbschlagMaklertarif = 6006000,
        AbschlagMehrVertragsNachlass1 = 6007000,
        AbschlagMitarbeiterAutohersteller = 6008000,
        AbschlagMitarbeiterStandardOdOhneWP = 6009000,
        AbschlagWillkommensBonus = 6010000,
        AbschlagWohneigentumJa = 6011000,
        AbschlagWohneigentumNein = 6011001,
        AbschlagZweitWagenJa = 6012000,
        AbschlagZweitWagenNein = 6012001,
    }
}
