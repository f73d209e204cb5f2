/*
 * Single-method contract that determines the vehicle use as a string.
 */
using System;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ
{
    internal interface IFahrzeugverwendungFabrik
    {
        String BestimmeFahrzeugverwendung();
    }
}
