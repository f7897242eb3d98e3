/*
 * An exception type with a message-only constructor and one that also keeps the inner exception as
 * its cause.
 */
using System;

namespace FenraRo.Finance.myDATA.Core
{
    public class MyDataApiException : Exception
    {
        public MyDataApiException(string message) : base(message) { }
        public MyDataApiException(string message, Exception innerException) : base(message, innerException) { }
    }
}
