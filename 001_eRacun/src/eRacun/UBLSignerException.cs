/*
 * Declares an exception type that only forwards a message, and optionally an inner cause, to
 * Exception.
 */
using System;

namespace eRacun
{
    public class UBLSignerException : Exception
    {
        public UBLSignerException(string message) : base(message)
        {
        }

        public UBLSignerException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
