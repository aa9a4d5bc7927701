using System;
using System.Text.RegularExpressions;

namespace ADInteractionManager.ActiveDirectory
{
    public static class DnUtils
    {
        static readonly Regex deletedRegex = new Regex(@"\\0ADEL:[0-9a-fA-F-]{36}", RegexOptions.IgnoreCase);

        /// <summary>
        /// The DN without its "LDAP://server/" prefix.
        /// </summary>
        public static string ExtractShortDn(string dn)
        {
            if (dn != null && dn.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase))
            {
                int i = dn.IndexOf('/', 7);
                return i < 0 ? dn.Substring(7) : dn.Substring(i + 1);
            }
            return dn;
        }

        /// <summary>
        /// The name a tombstone had before deletion: "CN=Bob\0ADEL:guid,..." becomes "CN=Bob,...".
        /// </summary>
        public static string ExtractDeletedName(string dn)
        {
            return deletedRegex.Replace(dn, "");
        }
    }
}
