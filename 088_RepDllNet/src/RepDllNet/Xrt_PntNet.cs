/*
 * Holds a pair of double coordinates, x and y, with no logic.
 */
using System;

namespace RepDllNet
{
    internal class Xrt_PntNet
    {
        public Double x;
        public Double y;
    }
}
