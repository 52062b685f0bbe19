/*
 * Thrown when a viewer cannot open its file exclusively; it wraps the IOException that caused it.
 */
using System;

namespace TACLibrary
{
    public class TACAlreadyOpenedException : Exception
    {
        public TACAlreadyOpenedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
