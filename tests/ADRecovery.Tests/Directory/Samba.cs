using System;
using System.DirectoryServices;

namespace ADRecovery.Tests.Directory
{
    /// <summary>
    /// The Samba DC started by stubs/samba.sh; the same env settings and defaults.
    /// </summary>
    static class Samba
    {
        public static readonly string Realm = Environment.GetEnvironmentVariable("ADR_SAMBA_REALM") ?? "ADR.TEST";
        public static readonly string User = "Administrator@" + Realm;
        public static readonly string Password = Environment.GetEnvironmentVariable("ADR_SAMBA_ADMINPASS") ?? "Passw0rd.Adr1";
        public static readonly string BaseDn = "DC=" + Realm.ToLowerInvariant().Replace(".", ",DC=");
        public static readonly string Root = "LDAP://127.0.0.1/" + BaseDn;

        public static DirectoryEntry Entry(string dn)
        {
            return new DirectoryEntry("LDAP://127.0.0.1/" + dn, User, Password);
        }

        /// <summary>
        /// A new object under CN=Users with a unique name, committed.
        /// </summary>
        public static DirectoryEntry Create(string cls, string prefix)
        {
            DirectoryEntry e = Entry("CN=Users," + BaseDn).Children.Add("CN=" + prefix + Guid.NewGuid().ToString("N").Substring(0, 8), cls);
            e.CommitChanges();
            return e;
        }
    }
}
