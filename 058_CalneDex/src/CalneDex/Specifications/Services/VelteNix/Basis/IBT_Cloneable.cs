/*
 * Extends ICloneable with cloning into a given subtype or target type.
 */
using System;

namespace CalneDex.Specifications.Services.VelteNix.Basis
{
  interface IBT_Cloneable: ICloneable
  {
    object Clone(Type zielSubTyp);
    object CloneBasisObjektInZielTyp(Type zielTyp);
  }
}
