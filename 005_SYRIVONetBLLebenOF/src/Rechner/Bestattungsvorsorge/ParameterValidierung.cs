/*
 * Guard helpers that throw argument exceptions naming the checked parameter.
 */
using System;
using System.Diagnostics;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Bestattungsvorsorge
{
    public static class ParameterValidierung
    {
        /// <summary>
        /// DebuggerStepThrough makes the debugger step over these guards.
        /// </summary>
        [DebuggerStepThrough]
        public static void RequireNotNull(object value, string argumentName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        [DebuggerStepThrough]
        public static void RequireNotNullOrEmpty(string value, string argumentName)
        {
            // Rejects both null and the empty string with an ArgumentException, not an
            // ArgumentNullException.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("Wert kann nicht null oder empty sein", argumentName);
            }
        }
    }
}
