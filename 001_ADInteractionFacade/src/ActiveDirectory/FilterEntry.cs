using System;
using System.Collections.Generic;
using ADInteractionFacade.Model;
using Attribute = ADInteractionFacade.Model.Attribute;

namespace ADInteractionManager.ActiveDirectory
{
    /// <summary>
    /// A filter rule for entries: DN, schema class and GPO patterns, with its attribute rules.
    /// An empty pattern matches everything; '*' and '?' are wildcards.
    /// </summary>
    [Serializable]
    public class FilterEntry : FilterOptions
    {
        private string namePattern = "";
        private string classPattern = "";
        private string gpoPattern = "";
        private IList<FilterAttribute> attributes = new List<FilterAttribute>();

        public FilterEntry()
        {
        }

        public FilterEntry(string namePattern, string classPattern, string gpoPattern, FilterOptions options)
        {
            this.namePattern = namePattern ?? "";
            this.classPattern = classPattern ?? "";
            this.gpoPattern = gpoPattern ?? "";
            SetOptions(options);
        }

        public IList<FilterAttribute> Attributes
        {
            get { return attributes; }
        }

        public FilterAttribute AddAttribute(string namePattern, FilterOptions options)
        {
            FilterAttribute attribute = new FilterAttribute(namePattern, options);
            attributes.Add(attribute);
            return attribute;
        }

        public bool IsMatchDn(string dn)
        {
            return FilterManager.IsLike(dn, namePattern);
        }

        /// <summary>
        /// DN and class must match; a GPO pattern of "1" asks for group policy entries only.
        /// </summary>
        public bool IsMatch(Entry entry)
        {
            return IsMatchDn(entry.DN)
                && FilterManager.IsLike(entry.SchemaClassName, classPattern)
                && (gpoPattern != "1" || entry.IsGPO);
        }

        /// <summary>
        /// The attribute rule matching this attribute name, or null.
        /// </summary>
        public FilterAttribute MatchAttribute(string name)
        {
            foreach (FilterAttribute attribute in attributes)
            {
                if (FilterManager.IsLike(name, attribute.NamePattern))
                {
                    return attribute;
                }
            }
            return null;
        }

        /// <summary>
        /// True when a rule that names an attribute or a value selects this attribute.
        /// </summary>
        public bool IsSelected(Attribute attribute)
        {
            foreach (FilterAttribute filterAttribute in attributes)
            {
                if (!filterAttribute.IsEmpty() && filterAttribute.IsMatch(attribute))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
