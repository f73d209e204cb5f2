/*
 * Pairs a char buffer with the count of entries read into it, stored as GeleseneBytes.
 */
namespace SYRIVO.MELTENEX.Kommunikation
{
    public class UebertragungsBuffer
    {
        public char[] Buffer { get; set; }

        public int GeleseneBytes { get; set; }

        public UebertragungsBuffer(char[] buffer, int geleseneBytes)
        {
            Buffer = buffer;
            GeleseneBytes = geleseneBytes;
        }
    }
}
