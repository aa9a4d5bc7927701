/*
 * Finds deleted Active Directory objects (tombstones) and brings them back. FindTombstones pages
 * through every isDeleted object under a root, and also under the configuration container when
 * that sits directly below the root. It turns each result into an Entry carrying its attributes
 * and links the entries into a tree under their parents. RestoreEntry takes the search result from
 * FindTombstone, opens a sealed LDAP connection, clears isDeleted and moves the object back under
 * its last known parent, then re-enables user and computer accounts. When a tombstone has no
 * lastKnownParent, both paths fall back to the parent DN kept for its GUID in the local Entry
 * store.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.DirectoryServices;
using System.DirectoryServices.Protocols;
using System.Net;
using ADInteractionFacade.Model;
using Runtime = System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Security.Principal;
using ADInteractionManager.Dao;


namespace ADInteractionManager.ActiveDirectory
{
    public class TombstoneManager
    {

        /// <summary>
        /// Searches for deleted objects and arranges them under their last known parents
        /// </summary>
        /// <param name="rootDn"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static IList<Entry> FindTombstones(string rootDn, string username, string password)
        {
           
            // objectMap holds the roots of the returned forest keyed by DN, and deletedObjectMap
            // holds every processed entry by DN so that a later result can attach under an earlier
            // deleted parent; both maps point at the same Entry objects.
            IDictionary<string, Entry> objectMap = new Dictionary<string, Entry>();
            IDictionary<string, Entry> deletedObjectMap = new Dictionary<string, Entry>();
            IList<Entry> attributeList = new List<Entry>();


            
            DirectoryEntry rootDE = new DirectoryEntry(rootDn, username, password, AuthenticationTypes.Secure | AuthenticationTypes.FastBind);
            DirectorySearcher dsSearcher = new DirectorySearcher(rootDE, "(isDeleted=TRUE)");


            // Deleted objects stay hidden from a search unless Tombstone is set, and the page size
            // lets results be read in pages of 1000 rather than stopping at the server's size
            // limit.
            dsSearcher.Tombstone = true;
            dsSearcher.PageSize = 1000;
            dsSearcher.SearchScope = System.DirectoryServices.SearchScope.Subtree;
            

            using (SearchResultCollection results = dsSearcher.FindAll())
            {
                foreach (SearchResult result in results)
                {
                  
                    Entry entry = new Entry();
                    entry.DeletedDN = result.Path;

                    // Only results whose path carries the "\0ADEL:" marker of a mangled deleted
                    // name are kept; all others are skipped.
                    if (entry.DeletedDN.IndexOf("\\0ADEL:", StringComparison.OrdinalIgnoreCase) == -1)
                        continue;

                    // The unmangled name becomes the key of both maps, so parents and children
                    // must be normalised the same way to match.
                    entry.DN = DnUtils.ExtractDeletedName(entry.DeletedDN);

                    ResultPropertyCollection properties = result.Properties;   
                                             
                    string lastParent = null;
                    if (properties["lastKnownParent"] != null && properties["lastKnownParent"].Count > 0)
                    {
                        lastParent = properties["lastKnownParent"][0].ToString();
                    }

                    // objectGUID is read without a presence check; its 16 bytes become the
                    // hyphenated string form that the local store lookup below expects.
                    entry.ObjectGUID = new Guid((byte[])properties["objectGUID"][0]).ToString();

                    if (properties["whenchanged"] != null && properties["whenchanged"].Count > 0)
                    {
                        entry.DeletionDate = (DateTime)properties["whenchanged"][0];
                    }

                    // With no lastKnownParent the object's own GUID is looked up in the local
                    // store, and the parent DN stored for it becomes the parent.
                    if (lastParent == null)
                    { 
                        Entry parentEntry = DAOFactory.Instance.EntryDao.SearchByGuid(entry.ObjectGUID);
                        if (parentEntry != null)
                            lastParent = DnUtils.ExtractShortDn(parentEntry.ParentDN);
                        
                    }

                    if (lastParent != null)
                    {
                        // The parent DN is unmangled too, so that a parent which is itself deleted
                        // matches a deletedObjectMap key built the same way.
                        lastParent = DnUtils.ExtractDeletedName(lastParent);
                    }
                    
                    entry.ParentDN = lastParent;

                    // Every returned property becomes an Attribute; the names are compared in
                    // lowercase, binary GUID and SID values are turned into strings, and any other
                    // property is copied value by value.
                    foreach (string propertyName in properties.PropertyNames)
                    {
                        ADInteractionFacade.Model.Attribute attribute = new ADInteractionFacade.Model.Attribute(propertyName);

                        entry.Attributes.Add(attribute);

                        if (propertyName == "objectguid")
                        {
                            Guid objGuid = new Guid((byte[])properties["objectguid"][0]);
                            AttributeValue strValue = new AttributeValue(objGuid.ToString());
                            strValue.AttributeId = attribute.Id;
                            attribute.Values.Add(strValue);
                        }
                        else if (propertyName == "objectsid")
                        {
                            // The SID bytes, read from offset 0, are rendered in their "S-1-..."
                            // string form.
                            AttributeValue strValue = new AttributeValue(new SecurityIdentifier((byte[])properties["objectsid"][0], 0).ToString());
                            strValue.AttributeId = attribute.Id;
                            attribute.Values.Add(strValue);
                        }
                        else
                            foreach (object val in properties[propertyName])
                            {
                                AttributeValue strValue = new AttributeValue(val);
                                strValue.AttributeId = attribute.Id;
                                attribute.Values.Add(strValue);
                            }
                    }

                    // The entry is registered before it is linked so that later results naming it
                    // as parent can find it.
                    deletedObjectMap[entry.DN] = entry;
                   
                    // Linking tries the roots first, then any deleted entry, and otherwise makes
                    // the entry a root; if child B arrives before its parent A, B stays a root,
                    // because roots are never re-linked afterwards.
                    if (lastParent != null && objectMap.ContainsKey(lastParent))
                        objectMap[lastParent].Children.Add(entry);
                    else if (lastParent != null && deletedObjectMap.ContainsKey(lastParent))
                        deletedObjectMap[lastParent].Children.Add(entry);
                    else
                        objectMap[entry.DN] = entry;
                }
            }

            // The second pass runs only when the configuration container's parent path equals the
            // searched root path. It repeats the same steps into the same two maps, so tombstones
            // from the two partitions can nest under each other.
            DirectoryEntry cnDE = ADUtils.GetConfigRootDN(rootDE, username, password);
            if (cnDE.Parent.Path == rootDE.Path)
            {
                DirectorySearcher cdsSearcher = new DirectorySearcher(cnDE, "(isDeleted=TRUE)");

                cdsSearcher.Tombstone = true;
                cdsSearcher.PageSize = 1000;
                cdsSearcher.SearchScope = System.DirectoryServices.SearchScope.Subtree;

                using (SearchResultCollection results = cdsSearcher.FindAll())
                {
                    foreach (SearchResult result in results)
                    {
                        Entry entry = new Entry();
                        entry.DeletedDN = result.Path;

                        if (entry.DeletedDN.IndexOf("\\0ADEL:", StringComparison.OrdinalIgnoreCase) == -1)
                            continue;

                        entry.DN = DnUtils.ExtractDeletedName(entry.DeletedDN);

                        ResultPropertyCollection properties = result.Properties;

                        string lastParent = null;
                        if (properties["lastKnownParent"] != null && properties["lastKnownParent"].Count > 0)
                        {
                            lastParent = properties["lastKnownParent"][0].ToString();
                        }

                        entry.ObjectGUID = new Guid((byte[])properties["objectGUID"][0]).ToString();

                        if (properties["whenchanged"] != null && properties["whenchanged"].Count > 0)
                        {
                            entry.DeletionDate = (DateTime)properties["whenchanged"][0];
                        }

                        if (lastParent == null)
                        {
                            Entry parentEntry = DAOFactory.Instance.EntryDao.SearchByGuid(entry.ObjectGUID);
                            if (parentEntry != null)
                                lastParent = DnUtils.ExtractShortDn(parentEntry.ParentDN);
                        }

                        if (lastParent != null)
                        {
                            lastParent = DnUtils.ExtractDeletedName(lastParent);
                        }

                        entry.ParentDN = lastParent;

                        foreach (string propertyName in properties.PropertyNames)
                        {
                            ADInteractionFacade.Model.Attribute attribute = new ADInteractionFacade.Model.Attribute(propertyName);

                            entry.Attributes.Add(attribute);

                            if (propertyName == "objectguid")
                            {
                                Guid objGuid = new Guid((byte[])properties["objectguid"][0]);
                                AttributeValue strValue = new AttributeValue(objGuid.ToString());
                                strValue.AttributeId = attribute.Id;
                                attribute.Values.Add(strValue);
                            }
                            else if (propertyName == "objectsid")
                            {
                                AttributeValue strValue = new AttributeValue(new SecurityIdentifier((byte[])properties["objectsid"][0], 0).ToString());
                                strValue.AttributeId = attribute.Id;
                                attribute.Values.Add(strValue);
                            }
                            else
                                foreach (object val in properties[propertyName])
                                {
                                    AttributeValue strValue = new AttributeValue(val);
                                    strValue.AttributeId = attribute.Id;
                                    attribute.Values.Add(strValue);
                                }
                        }

                        deletedObjectMap[entry.DN] = entry;

                        if (lastParent != null && objectMap.ContainsKey(lastParent))
                            objectMap[lastParent].Children.Add(entry);
                        else if (lastParent != null && deletedObjectMap.ContainsKey(lastParent))
                            deletedObjectMap[lastParent].Children.Add(entry);
                        else
                            objectMap[entry.DN] = entry;
                    }
                }
            }

            // Only the roots are returned; descendants are reached through Children.
            return new List<Entry>(objectMap.Values);

        }

        //--------------------------------------------------------------------------------------------------------

        public static SearchResult FindTombstone(string deletedEntry, string username, string password)
        {
            // Without a name, no filter is set, so the search matches the deleted object at the
            // given path itself.
            return FindTombstone(deletedEntry, null, username, password);            
        }


        public static SearchResult FindTombstone(string deletedEntry, string Name, string username, string password)
        {

            DirectoryEntry rootDE = new DirectoryEntry(deletedEntry, username, password, AuthenticationTypes.Secure | AuthenticationTypes.FastBind);
                        
            DirectorySearcher dsSearcher = new DirectorySearcher(rootDE);

            // The name filter matches a cn made of the escaped name, "\0a" and "DEL"; the wildcard
            // covers the GUID that follows.
            if (!string.IsNullOrEmpty(Name))
            {
                dsSearcher.Filter = "(&(isDeleted=TRUE)" + "(cn=" + EscapeFilterValue(Name) + "\\0aDEL*))";
            }

            dsSearcher.SearchScope = System.DirectoryServices.SearchScope.Subtree;
            dsSearcher.Tombstone = true;

            try
            {
                // FindOne gives null when nothing matches.
                SearchResult result = dsSearcher.FindOne();
                return result;
            }
            catch(Exception exc)
            {
                // Any search error is logged and swallowed, so callers see the same null as for no
                // match.
                Logger.LogException(exc);
            }

            return null;
        }

        /// <summary>
        /// Turns backslash, asterisk, parentheses and NUL into hex escapes so the name is matched
        /// literally, e.g. "a*(b)" becomes "a\2a\28b\29".
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }

        //--------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Restores a deleted entry to its last known parent
        /// </summary>
        /// <param name="deletedEntry"></param>
        /// <param name="dname"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="DomainName"></param>
        /// <returns></returns>
        public static string RestoreEntry(string deletedEntry, string dname, string username, string password, string DomainName)
        {

            SearchResult res = FindTombstone(deletedEntry, username, password);

            // If the tombstone cannot be found, nothing is changed and null is returned.
            if (res == null)
                return null;

                NetworkCredential adminCred = new NetworkCredential(username, password);
                // The server is the host part of the LDAP URL, and useSsl false means the session
                // is sealed instead.
                DirectoryConnection conn = GetConnection(new Uri(deletedEntry, true).Host,adminCred,false);

                // Remove the isDELETED Attribute
                DirectoryAttributeModification mod = new DirectoryAttributeModification();
                mod.Name = "isDELETED";
                // Deleting isDeleted and replacing distinguishedName in the same modify request is
                // what brings the tombstone back.
                mod.Operation = DirectoryAttributeOperation.Delete;

                // Fix the DN of the restored Object
                string DN =  string.Concat(res.Properties["distinguishedName"][0]);
                string sAttrib = "\\0ADEL:";
                // If the DN lacks the marker, delIndex is -1 and the Substring calls below throw.
                int delIndex = DN.IndexOf(sAttrib);
                
                // The RDN is what stands before the "\0ADEL:" mangling, escaped characters
                // included. For "CN=Doe\, Bob\0ADEL:<guid>,CN=Deleted Objects,..." that gives
                // "CN=Doe\, Bob", and the 36-character GUID follows the marker.
                string restoredAttr = DN.Substring(0, delIndex);

                // 36 is the length of a GUID in its hyphenated form.
                string ObjGUID = DN.Substring(delIndex + sAttrib.Length, 36);
                string lastParentAttr = res.Properties["lastKnownParent"].Count > 0 ? string.Concat(res.Properties["lastKnownParent"][0]) : null;

                if (lastParentAttr == null)
                {
                    Entry entr = DAOFactory.Instance.EntryDao.SearchByGuid(ObjGUID);
                    if (entr != null)
                        lastParentAttr = DnUtils.ExtractShortDn(entr.ParentDN);
                }
                
                // Example: "CN=Doe\, Bob" with parent "OU=Staff,DC=corp,DC=local" gives "CN=Doe\,
                // Bob,OU=Staff,DC=corp,DC=local".
                string newDN = string.Format("{0},{1}", restoredAttr, lastParentAttr);

                
                DirectoryAttributeModification distModify = new DirectoryAttributeModification();
                distModify.Name = "distinguishedName";
                distModify.Operation = DirectoryAttributeOperation.Replace;
                distModify.Add(newDN);
                


                int obj = res.Properties["objectClass"].Count;
                if (obj > 0)
                {
                    // The last objectClass value decides the branch: volumes also get a uNCName
                    // value, built from DomainName and the restored RDN.
                    if (res.Properties["objectClass"][obj - 1].ToString().ToLower() != "volume")
                    {
                        // The request targets the object's current deleted DN.
                        ModifyRequest modify = new ModifyRequest(res.Properties["distinguishedName"][0].ToString(),
                            new DirectoryAttributeModification[] { mod, distModify });

                        // The control lets the server locate the object even though it is still
                        // deleted.
                        modify.Controls.Add(new ShowDeletedControl());
                        ModifyResponse modRes = (ModifyResponse)conn.SendRequest(modify);
                    }
                    else
                    {
                        DirectoryAttributeModification distModify1 = new DirectoryAttributeModification();
                        distModify1.Name = "UNCNAME";
                        distModify1.Operation = DirectoryAttributeOperation.Add;
                        distModify1.Add(@"\\" + DomainName + @"\" + restoredAttr);

                        ModifyRequest modify = new ModifyRequest(res.Properties["distinguishedName"][0].ToString(),
                        new DirectoryAttributeModification[] { mod, distModify, distModify1 });
                        
                        modify.Controls.Add(new ShowDeletedControl());
                        ModifyResponse modRes = (ModifyResponse)conn.SendRequest(modify);
                    }
                    
                }

                // reseting account password and enabling it

                 obj = res.Properties["objectClass"].Count;
                // The class is checked again to decide how the account is re-enabled at its new
                // DN.
                if (obj > 0)
                {

                    if (res.Properties["objectClass"][obj - 1].ToString().ToLower() == "user")
                    {
                        // The password is set before userAccountControl becomes 512, a value that
                        // lacks the password-not-required flag.
                        ResetAccPwd(conn, newDN);
                        EnableAcc(conn, newDN, "512");
                    }


                    else if (res.Properties["objectClass"][obj - 1].ToString().ToLower() == "computer")
                    {
                        EnableAcc(conn, newDN, "4128");
                    }
 
                }
             
            // Returns the LDAP path of the restored object on the same host as the tombstone.
            return "LDAP://" + new Uri(deletedEntry).Host + '/' + newDN;
        }



        /// <summary>
        /// Replaces unicodePwd on the restored object with the password held in PwdConfig record 0.
        /// </summary>
        private static void ResetAccPwd(DirectoryConnection conn, string newDN)
        {

            DirectoryAttributeModification set_pwd = new DirectoryAttributeModification();
            set_pwd.Name = "unicodePwd";

            PwdConfig pwdConfig = DAOFactory.Instance.PwdConfigDao.RetrieveById(0);

            set_pwd.Add(GetPasswordData(pwdConfig.Password));
            set_pwd.Operation = DirectoryAttributeOperation.Replace;

            ModifyRequest modifyOperation = new ModifyRequest(newDN, new DirectoryAttributeModification[] { set_pwd });

            // SendRequest throws if the server rejects the change, for example when the password
            // breaks policy.
            ModifyResponse modRes = (ModifyResponse)conn.SendRequest(modifyOperation);
            
        }

        /// <summary>
        /// Replaces userAccountControl with the given value, sent as a string.
        /// </summary>
        private static void EnableAcc(DirectoryConnection conn, string newDN, string userAccountControl)
        {
            // setting userAccountControl: an enabled normal account (512) for a user, whose password
            // was just set, and an enabled workstation trust account without a password yet (4128)
            // for a computer

            ModifyRequest modify1 = new ModifyRequest(newDN, DirectoryAttributeOperation.Replace, "userAccountControl", new object[] { userAccountControl });
            ModifyResponse modRes1 = (ModifyResponse)conn.SendRequest(modify1);
 
        }

        /// <summary>
        /// Active Directory takes unicodePwd as the password wrapped in double quotes and encoded
        /// as UTF-16LE; "Pa1" becomes the five characters "\"Pa1\"", which is 10 bytes.
        /// </summary>
        private static byte[] GetPasswordData(string password)
        {
            string newPass = string.Format("\"{0}\"", password);
            return Encoding.Unicode.GetBytes(newPass);
        }


        // Helper Function for Creating a Connection for Restoring Object
        private static DirectoryConnection GetConnection(string server, NetworkCredential credential, bool useSsl)
        {
            // Connects to the default LDAP port of the given server.
            LdapConnection conn = new LdapConnection(server);
            if (useSsl)
            {
                conn.SessionOptions.SecureSocketLayer = true;
            }
            else
            {
                // Sealing encrypts the session, which Active Directory needs before it will accept
                // a unicodePwd write.
                conn.SessionOptions.Sealing = true;
            }

            // Binds with the given credentials; a failed bind throws before the connection is
            // returned.
            conn.Bind(credential);

            return conn;
        }


    }

}
