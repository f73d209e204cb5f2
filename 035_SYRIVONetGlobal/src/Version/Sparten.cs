/*
 * Areas MAIN=0, LV=1 and KV=2, then BAV=5, with Analyse through SpÜb counting on to 9; 3 and 4
 * have no name.
 */
using System;

namespace SYRIVO.Net.Global.Version
{
    public enum Sparten
    {
        MAIN, LV, KV, BAV = 5, Analyse, NICHTDEFINIERT, Service, SpÜb
    }
}
