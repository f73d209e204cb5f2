/*
 * Holds two integer fields, set and point, plus a double offset.
 */
using System;

namespace RepDllNet
{
    internal class OBJ_PIESTYLENet
    {
        public Int32 set;
        public Int32 point;
        public Double offset;
    }
}
