/*
 * Connection settings with defaults: local server ".", pipe "pipe", and one attempt of 300.
 */
using System;

namespace SYRIVO.MELTENEX.Kommunikation
{
    public class PipeClientDaten
    {
        public string PipeServer = ".";

        public string PipeName = "pipe";

        int m_TimeOut = 120000;

        public int Timeout
        {
            get
            {

                return m_TimeOut;
                
            }
            set
            {
                // Rejects negatives only; the value defaults to 120000, and the plain fields below
                // have no checks.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Timeout Nicht Kleiner 0!");
                }

                m_TimeOut = value;
            }
        }

        public int MaxVerbindungsVersuche = 1;

        public int MaxZeitProVerbindungsVersuch = 300;
    }
}
