/*
 * Single-method contract that determines the vehicle type as a string.
 */
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ
{
    internal interface IFahrzeugartFabrik
    {
        String BestimmeFahrzeugart();
    }
}
