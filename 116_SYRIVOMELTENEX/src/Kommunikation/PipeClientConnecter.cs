/*
 * Connects one client pipe stream with a timeout, turning a timeout or IOException into
 * ConnectException after recording the outcome in ergebnis.
 */
using System.IO.Pipes;

namespace SYRIVO.MELTENEX.Kommunikation
{
    internal class PipeClientConnecter
    {
        private NamedPipeClientStream stream;
        /// <summary>
        /// Stays Ohne until Connect returns or throws one of the two handled kinds.
        /// </summary>
        public ErgebnisTyp ergebnis = ErgebnisTyp.Ohne;

        public PipeClientConnecter(NamedPipeClientStream stream)
        {
            this.stream = stream;
        }

        public void Connect(int timeout)
        {
            try
            {
                stream.Connect(timeout);
                ergebnis = ErgebnisTyp.Erfolg;
            }
            catch(System.TimeoutException)
            {
                ergebnis = ErgebnisTyp.TimeOut;
                // Rethrown as ConnectException so PipeClient's retry loop counts the attempt;
                // other exceptions pass through unchanged.
                throw new ConnectException("Time Out Erreicht");
            }
            catch(System.IO.IOException)
            {
                ergebnis = ErgebnisTyp.PipeNichtVorhanden;
                throw new ConnectException("Pipe Nicht Vorhanden");
            }
            
        }

        public enum ErgebnisTyp
        {
            Ohne,
            Erfolg, 
            TimeOut,
            PipeNichtVorhanden
        }
    }
}
