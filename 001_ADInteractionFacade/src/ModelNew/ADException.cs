using System;

namespace ADInteractionFacade.ModelNew
{
    public class ADException : Exception
    {
        public ADException(string message)
            : base(message)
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
