/*
 * Holds an error message and an optional exception as two settable properties, and declares
 * UnknownOidException, an ApplicationException subtype with the usual message, inner-exception and
 * serialization constructors.
 */
using System;
namespace IQFinder.utilities
{
    public class ErrorInfo
    {
        public string ErrMsg
        {
            get;
            set;
        }
        public Exception Exception
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The ErrorInfo overload of SetMultipleOids creates this without a message when a set request
    /// reports an unknown OID.
    /// </summary>
    public class UnknownOidException : System.ApplicationException
    {
        public UnknownOidException() { }
        public UnknownOidException(string message) : base(message) { }
        public UnknownOidException(string message, Exception innerException) : base(message, innerException) { }
        protected UnknownOidException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
