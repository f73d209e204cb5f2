/*
 * Exception type that carries only a message and is thrown for failed pipe connects.
 */
using System;

namespace SYRIVO.MELTENEX.Kommunikation
{
    public class ConnectException : Exception
    {
        public ConnectException(string message)
            : base(message)
        {
        }
    }
}
