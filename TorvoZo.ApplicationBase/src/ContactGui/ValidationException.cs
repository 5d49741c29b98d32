using System;

namespace TorvoZo.Oss.Contacts
{
    /// <summary>
    /// A contact that fails a validation rule; the message names the invalid field (e.g. "B2CEmail").
    /// </summary>
    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException(string message)
            : base(message)
        {
        }
    }
}
