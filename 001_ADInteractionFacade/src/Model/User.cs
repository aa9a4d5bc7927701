/*
 * A serializable user record with an id, a user name and a password string. Each is a plain
 * accessor with no validation or transformation.
 */
using System;


namespace ADInteractionFacade.Model
{
    [Serializable]
    public class User
    {


        private long id;
        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        private string username;
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        private string password;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }


    }
}
