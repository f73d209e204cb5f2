/*
 * Holds three unsigned values: depth, inclination and rotation.
 */
using System;

namespace RepDllNet
{
    internal class OBJ_3DNet
    {
        public UInt32 depth;
        public UInt32 inclination;
        public UInt32 rotation;
    }
}
