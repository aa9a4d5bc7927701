/*
 * A serializable wrapper for one password string, stored and returned exactly as assigned, with no
 * hashing here.
 */
using System;

namespace ADInteractionFacade.Model
{
    [Serializable]
    public class PwdConfig
    {
        private string password;
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

    }
}
