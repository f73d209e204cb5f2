/*
 * Message-only exception that the WCF token request throws in place of communication errors.
 */
using System;

namespace SYRIVO.Security.Sts
{
    public class StsException : Exception
    {
        public StsException(string message)
            : base(message)
        {
        }
    }
}
