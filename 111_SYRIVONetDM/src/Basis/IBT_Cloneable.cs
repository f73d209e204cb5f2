/*
 * Extends ICloneable with cloning into a subtype or target type.
 */
using System;

namespace SYRIVO.Net.DM.Basis
{
    internal interface IBT_Cloneable:ICloneable
    {
        object Clone(Type zielSubTyp);
        object CloneBasisObjektInZielTyp(Type zielTyp);
    }
}
