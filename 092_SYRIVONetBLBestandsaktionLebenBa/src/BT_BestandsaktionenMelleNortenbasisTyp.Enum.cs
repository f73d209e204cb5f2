/*
 * Lists XMLDatei and Datenbank as serializable values, with 0 meaning Nichtgesetzt.
 */
using System;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    [Serializable]
    public enum BT_BestandsaktionenMelleNortenbasisTyp
    {
        Nichtgesetzt = 0, XMLDatei = 1, Datenbank = 2
    }
}
