/*
 * Groups a label, an XrtDataStyleNet and an array of Xrt_PntNet points.
 */
using System;

namespace RepDllNet
{
    internal class Xrt_SetNet
    {
        public String label;
        public XrtDataStyleNet ds;
        public Xrt_PntNet[] pts;
    }
}
