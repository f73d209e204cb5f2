/*
 * Holds per-year results of a tax calculation and break-even figures, with setters limited to the
 * assembly. The yearly class stores two tax savings and a contribution, and derives the total
 * saving and the contribution after tax savings from them. The break-even class holds summed
 * figures, an age and year count, and a list of int/decimal pairs.
 */
using System;
using System.Collections.Generic;

namespace SYRIVO.Net.BL.SteuerRechner
{
    public class BT_SteuerErgBasisRente
    {
        public int Jahr { get; internal set; }

        public decimal? SteuerSparOhneBasisRente { get; internal set; }
        public decimal? SteuerSparBasisRente { get; internal set; }
        public decimal? SteuerSparGes
        {
            get
            {
                // A null part is skipped rather than counted as zero: 100 and null gives 100, and
                // both null gives null.
                if (SteuerSparOhneBasisRente != null && SteuerSparBasisRente != null)
                    return SteuerSparOhneBasisRente + SteuerSparBasisRente;
                else if (SteuerSparBasisRente != null)
                    return SteuerSparBasisRente;
                else
                    return SteuerSparOhneBasisRente;
            }
        }
        public decimal? BeitragBasisRente { get; internal set; }
        public decimal? BeitragBasisRenteNachSteuern 
        { 
            get 
            {
                if (BeitragBasisRente != null)
                {
                    // For example, a contribution of 1000 with a total saving of 300 gives 700.
                    // With no saving known, the contribution is returned unchanged.
                    if (SteuerSparGes != null)
                        return BeitragBasisRente - SteuerSparGes;
                }

                return BeitragBasisRente;
            } 
        }

    }

    public class BT_SteuerErgBasisRenteBreakEvenPoint
    {
        internal BT_SteuerErgBasisRenteBreakEvenPoint()
        {
            // The list starts empty, so it is never null right after construction.
            SummenNettoRenteZumAlter = new List<Tuple<int, decimal>>();
        }

        public decimal? SummeNettoBeitrag { get; internal set; }

        public int? BreakEvenAlter { get; internal set; }

        public int? JahreBisBreakEven { get; internal set; }

        public List<Tuple<int, decimal>> SummenNettoRenteZumAlter { get; internal set; }
    }
}
