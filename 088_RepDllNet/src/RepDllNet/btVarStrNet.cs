/*
 * Stores a string together with an integer. Write emits an RdWrUtil header holding the value and
 * the character count, then the characters; Read restores both, giving an empty string when the
 * count is zero.
 */
using System;
using System.IO;

namespace RepDllNet
{
    internal class btVarStrNet
    {
        public string Text { get; set; }
        public Int32 Value { get; set; }
        internal void Write(BinaryWriter bw)
        {
            PeldeMex.Elmevex_OBJ_VAR_TEXT vt;
            vt.adjust = (UInt32)Value;
            vt.size = (UInt32)((Text != null) ? Text.Length : 0);
            PeldeMex.RdWrUtil.Write_OBJ_VAR_TEXT(bw, ref vt);
            if (vt.size > 0)
            {
                // Writer and reader must use the same text encoding, since the header counts
                // characters, not bytes.
                bw.Write(Text.ToCharArray());
            }
        }

        internal void Read(BinaryReader br)
        {
            PeldeMex.Elmevex_OBJ_VAR_TEXT vt = PeldeMex.RdWrUtil.Read_OBJ_VAR_TEXT(br);
            Value = (Int32)vt.adjust;
            if (vt.size > 0)
            {
                char[] chars = br.ReadChars((Int32)vt.size);
                Text = new string(chars);
            }
            else
            {
                Text = "";
            }
        }
    }
}
