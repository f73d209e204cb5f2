/*
 * Plain holder of three settable strings; the constructor leaves them all null.
 */
namespace CalneDex.SV.h
{
    public class callDat
    {
        public string module { get; set; }
        public string iData { get; set; }
        public string flag { get; set; }

        public callDat() { }
    }
}
