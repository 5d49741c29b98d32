/*
 * Exception type whose constructors pass any message and inner exception straight to Exception,
 * kept serializable.
 */
using System;

namespace TorvoZo.Oss.Orders;
[Serializable]
public class NoValidPriceFoundException : Exception {
    public NoValidPriceFoundException() {
    }
    public NoValidPriceFoundException(string message) : base(message) {
    }
    public NoValidPriceFoundException(string message, Exception innerException) : base(message, innerException) {
    }
    /// <summary>
    /// Lets runtime serialization rebuild the exception; base Exception restores its stored state.
    /// </summary>
    protected NoValidPriceFoundException(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext streamingContext) : base(serializationInfo, streamingContext) {
    }
}
