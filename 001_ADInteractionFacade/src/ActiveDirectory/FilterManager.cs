using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ADInteractionFacade.Model;
using Attribute = ADInteractionFacade.Model.Attribute;

namespace ADInteractionManager.ActiveDirectory
{
    /// <summary>
    /// Holds the filter rules for entries and their attributes: the browse filter the user sets,
    /// and the default rules saying which attributes a restore may write and which link to other
    /// entries.
    /// </summary>
    [Serializable]
    public class FilterManager
    {
        static readonly string[] systemAttributes = new string[]
        {
            "objectGUID", "objectSid", "objectClass", "objectCategory", "distinguishedName", "name", "cn", "ou", "dc",
            "instanceType", "isDeleted", "whenCreated", "whenChanged", "uSNCreated", "uSNChanged", "sAMAccountType",
            "nTSecurityDescriptor", "replPropertyMetaData", "dSCorePropagationData", "lastLogon", "lastLogoff",
            "lastLogonTimestamp", "logonCount", "badPwdCount", "badPasswordTime", "pwdLastSet", "lastKnownParent",
            "isCriticalSystemObject", "systemFlags", "objectVersion", "masteredBy", "fSMORoleOwner"
        };
        static readonly string[] linkToAttributes = new string[] { "member", "managedBy", "manager", "gPLink" };
        static readonly string[] linkFromAttributes = new string[] { "memberOf", "directReports", "managedObjects" };

        private IList<FilterEntry> entries = new List<FilterEntry>();

        public IList<FilterEntry> Entries
        {
            get { return entries; }
        }

        /// <summary>
        /// Case-insensitive match of the whole text; an empty pattern matches everything.
        /// </summary>
        public static bool IsLike(string text, string pattern)
        {
            if (string.IsNullOrEmpty(pattern))
            {
                return true;
            }
            string regex = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(text ?? "", regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        public FilterEntry AddEntry(string dnPattern, string classPattern, string gpoPattern, FilterOptions options)
        {
            FilterEntry entry = new FilterEntry(dnPattern, classPattern, gpoPattern, options);
            entries.Add(entry);
            return entry;
        }

        /// <summary>
        /// Finds the first rule whose DN pattern matches dn and whose attribute pattern matches
        /// attributeName; both outs are null when none does.
        /// </summary>
        public bool MatchEntry(string dn, string attributeName, out FilterEntry filterEntry, out FilterAttribute filterAttribute)
        {
            foreach (FilterEntry entry in entries)
            {
                if (entry.IsMatchDn(dn))
                {
                    FilterAttribute attribute = entry.MatchAttribute(attributeName);
                    if (attribute != null)
                    {
                        filterEntry = entry;
                        filterAttribute = attribute;
                        return true;
                    }
                }
            }
            filterEntry = null;
            filterAttribute = null;
            return false;
        }

        /// <summary>
        /// A copy of the entry holding only the attributes the first matching rule selects, or
        /// null when no rule matches the entry.
        /// </summary>
        public Entry SelectMatched(Entry entry)
        {
            foreach (FilterEntry filterEntry in entries)
            {
                if (filterEntry.IsMatch(entry))
                {
                    Entry result = new Entry();
                    result.SetProperties(entry);
                    result.Attributes = new List<Attribute>();
                    foreach (Attribute attribute in entry.Attributes ?? new List<Attribute>())
                    {
                        if (filterEntry.IsSelected(attribute))
                        {
                            result.Attributes.Add(attribute);
                        }
                    }
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Every entry may be restored, except its system attributes.
        /// </summary>
        public void SetDefaultRestore()
        {
            entries.Clear();
            FilterEntry entry = AddEntry("", "", "", new FilterOptions(true, false, false, false, false));
            foreach (string name in systemAttributes)
            {
                entry.AddAttribute(name, new FilterOptions(false, true, false, false, false));
            }
        }

        /// <summary>
        /// Attributes whose values name entries this entry needs; a linked group policy comes
        /// back with its children.
        /// </summary>
        public void SetDefaultLinkTo()
        {
            entries.Clear();
            FilterEntry entry = AddEntry("", "", "", new FilterOptions(true, false, false, false, false));
            foreach (string name in linkToAttributes)
            {
                entry.AddAttribute(name, new FilterOptions(true, false, true, name == "gPLink", false));
            }
        }

        /// <summary>
        /// Back-link attributes, whose values name entries that link to this entry.
        /// </summary>
        public void SetDefaultLinkFrom()
        {
            entries.Clear();
            FilterEntry entry = AddEntry("", "", "", new FilterOptions(true, false, false, false, false));
            foreach (string name in linkFromAttributes)
            {
                entry.AddAttribute(name, new FilterOptions(true, false, true, false, true));
            }
        }
    }
}
