/*
 * Serializable settings for one branch: an id, a URL, an update interval, and domain credentials
 * and controller. UID joins Id and Url with "::", so Id 5 and Url abc give "5::abc", and a null
 * Url gives just "5::".
 */
using System;

namespace ADInteractionFacade.Model
{
    [Serializable]
    public class Branch
    {
        private long id;
        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        private string url;

        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        private long updateInterval;

        public long UpdateInterval
        {
            get { return updateInterval; }
            set { updateInterval = value; }
        }
        private string userName;
        private string password;
        private string domainName;
        private string fiendlydomainName;
        private string domainController;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string DomainName
        {
            get { return domainName; }
            set { domainName = value; }
        }
        public string DomainController
        {
            get { return domainController; }
            set { domainController = value; }
        }
        public string UID
        {
            get { return Id.ToString() + "::" + Url; }
        }
    }
}
