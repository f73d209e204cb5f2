/*
 * Lists the action types as serializable values, with 0 meaning NichtGesetzt.
 */
using System;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    [Serializable]
    public enum BT_BestandsaktionenLebenAktionsTyp
    {
        NichtGesetzt = 0, MitAngebot = 1, NurDatenblatt = 2, Beratung = 3
    }
}
