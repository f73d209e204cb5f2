

/*
 * Keeps a set of bit flags in one uint: Set ORs bits in, Clear masks them out, and Is tests them.
 */
namespace btToolsNet
{
    public class btStyleNet
    {
        uint style;

        public btStyleNet()
        {

            style = 0;
        }

        public uint Value
        {

            get { return style; }
            set { style = value; }
        }

        public bool Is(uint stil)
        {

            // True only when every bit of stil is set, so Is(0) is always true.
            return ((style & stil) == stil);
        }

        public void Set(uint stil)
        {

            style |= stil;
        }

        public void Clear(uint stil)
        {

            style &= (~stil);
        }
    }

    public class btCMCMessageNet
    {
        public btCMCMessageNet()
        {


        }



    }
}
