/*
 * Exception type carrying a message and an inner exception, marked serializable.
 */
using System;

namespace CoUnit;

[Serializable]
public class CoUnitException : Exception
{
    public CoUnitException(string message, Exception inner)
        : base(message, inner)
    {
        // no implementation required
    }
}
