/*
 * Records one connect attempt: a fresh Guid, any exception raised, and a completion flag; success
 * means no exception is stored.
 */
using System;

namespace SYRIVO.MELTENEX.Kommunikation
{
    public class ConnectVorgang
    {
        public Guid Index = Guid.Empty;
        public Exception ex;
        public bool IstAbgeschlossen;

        public ConnectVorgang()
        {
            Index = Guid.NewGuid();
        }

        public bool IsErfolgreich
        {
            get
            {
                return ex == null;
            }
        }
    }
}
