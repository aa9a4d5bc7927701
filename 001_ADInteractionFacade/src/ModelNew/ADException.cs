/*
 * Exception types that carry a message. ADException is serializable and has a protected
 * constructor that rebuilds it from serialized data; ADWebException derives from it.
 */
using System;
using System.Runtime.Serialization;

namespace ADInteractionFacade.ModelNew
{
    [Serializable]
    public class ADException : Exception
    {
        public ADException(string message)
            : base(message)
        {
        }

        // the facade's errors cross remoting to the web site
        protected ADException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    public class ADWebException : ADException
    {
        public ADWebException(string message)
            : base(message)
        {
        }
    }

}
