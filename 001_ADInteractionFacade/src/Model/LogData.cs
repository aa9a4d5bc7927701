/*
 * A serializable log record holding an id and a message. The message constructor leaves Id at 0,
 * and the parameterless one leaves the message null.
 */
using System;


namespace ADInteractionFacade.Model
{
    [Serializable]
    public class LogData
    {
        private long id;
        private string message;

        public LogData()
        {
        }

        public LogData(string message)
        {
            this.message = message;
        }

        public long Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }

            set
            {
                message = value;
            }
        }
    }
}
