/*
 * Pairs a client pipe stream with its connect timeout so both fit in one argument.
 */
using System.IO.Pipes;

namespace SYRIVO.MELTENEX.Kommunikation
{
    public class ConnectImThreadDaten
    {
        public NamedPipeClientStream stream;
        public int timeout;
    }
}
