/*
 * Plain public record of five signed and four unsigned integer fields, with no behaviour.
 */
using System;

namespace RepDllNet
{
    public class XrtDataStyleNet
    {
        public Int32 lpat;
        public Int32 fpat;

        public UInt32 color;

        public Int32 width;
        public Int32 point;

        public UInt32 pcolor;

        public Int32 psize;
        public UInt32 resh;
        public UInt32 ress;
    }
}
