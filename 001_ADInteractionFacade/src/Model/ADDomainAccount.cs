/*
 * Serializable data holders for domain credentials. The base class keeps the domain name, domain
 * controller, user name and password. ADDomainAccount adds an id, a branch id, a description and
 * an LDAP path, and ADDomainAccounts is a list of them. Every property is a plain field accessor
 * with no validation, so null or empty values pass through unchanged.
 */
using System;
using System.Collections.Generic;


namespace ADInteractionFacade.Model
{
    /// <summary>
    /// The password is stored and returned exactly as assigned; this class applies no encoding or
    /// transformation to it.
    /// </summary>
    [Serializable]
    public class ADDomainAccountBase
    {
        #region private members
        private string domainName;
        private string domainController;
        private string userName;
        private string password;
        #endregion

        #region public properties
        public string DomainName
        {
            get
            {
                return domainName;
            }
            set
            {
                domainName = value;
            }
        }

        public string DomainController
        {
            get
            {
                return domainController;
            }
            set
            {
                domainController = value;
            }
        }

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
        #endregion
    }

    /// <summary>
    /// Credentials of a user with privileges to perform AD automated backups on a particular domain
    /// </summary>
    [Serializable]
    public class ADDomainAccount:ADDomainAccountBase
    {
        #region private members
        private long id;
        private long branchId;
        private string description;
        private string ldapPath;
        #endregion

        #region public properties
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

        public long BranchId
        {
            get
            {
                return branchId;
            }
            set
            {
                branchId = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// LdapPath is stored separately from DomainName and DomainController, and nothing here
        /// derives one from the others.
        /// </summary>
        public string LdapPath
        {
            get
            {
                return ldapPath;
            }
            set
            {
                ldapPath = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// Collection of ADDomainAccounts
    /// </summary>
    [Serializable]
    public class ADDomainAccounts : List<ADDomainAccount>
    {
        public ADDomainAccounts()
        {

        }

        /// <summary>
        /// Adds each element of the source list in order. Later changes to the source list are not
        /// reflected here, but the account objects themselves are shared references rather than
        /// copies. A null list throws in the foreach.
        /// </summary>
        public ADDomainAccounts(IList<ADDomainAccount>list)
        {
            foreach (ADDomainAccount entry in list)
            {
                this.Add(entry);
            }
        }
    }
}
