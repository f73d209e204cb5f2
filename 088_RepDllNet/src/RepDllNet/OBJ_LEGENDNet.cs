/*
 * Plain holder of four signed integer settings, with no behaviour.
 */
using System;

namespace RepDllNet
{
    internal class OBJ_LEGENDNet
    {
        public Int32 Border;
        public Int32 Orientation;
        public Int32 Anchor;
        public Int32 Fontsize;
    }
}
