/*
 * Serializable mail settings: server, sender and recipient addresses, credentials, an authenticate
 * setting, an SSL/TLS setting, a port, and two values tied to created and deleted backups, all
 * stored as strings. MailConfigs is a list of these objects; its second constructor copies the
 * entries from another list.
 */
using System;
using System.Collections.Generic;

namespace ADInteractionFacade.Model
{
    [Serializable]
    public class MailConfig
    {
        private string smtp;
        public string SMTP
        {
            get
            {
                return smtp;
            }
            set
            {
                smtp = value;
            }
        }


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
        private string fromaddress;
        public string FromAddress
        {
            get
            {
                return fromaddress;
            }
            set
            {
                fromaddress = value;
            }
        }
        private string toaddress;
        public string ToAddress
        {
            get
            {
                return toaddress;
            }
            set
            {
                toaddress = value;
            }
        }
        /// <summary>
        /// Authenticate, UseSecureSSLorTLS and PortNumber are all strings, and nothing here parses
        /// them. A caller must convert them, for example the port text to a number, and handle
        /// empty or non-numeric text.
        /// </summary>
        private string authenticate;
        public string Authenticate
        {
            get
            {
                return authenticate;
            }
            set
            {
                authenticate = value;
            }
        }

        private string userName;
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        private string backupcreatedmail;
        public string BackupCreatedMail
        {
            get
            {
                return backupcreatedmail;
            }
            set
            {
                backupcreatedmail = value;
            }
        }

        private string backupdeletedmail;
        public string BackupDeletedMail
        {
            get
            {
                return backupdeletedmail;
            }
            set
            {
                backupdeletedmail = value;
            }
        }

        private string usesecuressl;
        public string UseSecureSSLorTLS
        {
            get
            {
                return usesecuressl;
            }
            set
            {
                usesecuressl = value;
            }
        }

        private string portnumber;
        public string PortNumber
        {
            get
            {
                return portnumber;
            }
            set
            {
                portnumber = value;
            }
        }


    }



    [Serializable]
    public class MailConfigs : List<MailConfig>
    {
        public MailConfigs()
        {

        }

        /// <summary>
        /// Adds references from the source list in order, so both lists share the same MailConfig
        /// objects. A null list throws in the foreach.
        /// </summary>
        public MailConfigs(IList<MailConfig> list)
        {
            foreach (MailConfig entry in list)
            {
                this.Add(entry);
            }
        }
    }
}
