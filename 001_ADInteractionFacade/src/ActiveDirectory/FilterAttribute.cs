using System;
using System.Collections.Generic;
using ADInteractionFacade.Model;
using Attribute = ADInteractionFacade.Model.Attribute;

namespace ADInteractionManager.ActiveDirectory
{
    /// <summary>
    /// A filter rule for attributes: a name pattern and the value patterns, any of which must
    /// match one of the attribute's values.
    /// </summary>
    [Serializable]
    public class FilterAttribute : FilterOptions
    {
        private string namePattern = "";
        private IList<FilterAttributeValue> values = new List<FilterAttributeValue>();

        public FilterAttribute()
        {
        }

        public FilterAttribute(string namePattern, FilterOptions options)
        {
            this.namePattern = namePattern ?? "";
            SetOptions(options);
        }

        public string NamePattern
        {
            get { return namePattern; }
        }

        public IList<FilterAttributeValue> Values
        {
            get { return values; }
        }

        public FilterAttributeValue AddAttributeValue(string namePattern, FilterOptions options)
        {
            FilterAttributeValue value = new FilterAttributeValue(namePattern, options);
            values.Add(value);
            return value;
        }

        public bool IsEmpty()
        {
            foreach (FilterAttributeValue value in values)
            {
                if (value.NamePattern != "")
                {
                    return false;
                }
            }
            return namePattern == "";
        }

        public bool IsMatch(Attribute attribute)
        {
            if (!FilterManager.IsLike(attribute.Name, namePattern))
            {
                return false;
            }
            foreach (FilterAttributeValue value in values)
            {
                if (value.NamePattern == "")
                {
                    continue;
                }
                bool found = false;
                foreach (AttributeValue attributeValue in attribute.Values)
                {
                    found |= FilterManager.IsLike(Convert.ToString(attributeValue.Value), value.NamePattern);
                }
                if (!found)
                {
                    return false;
                }
            }
            return true;
        }
    }

    [Serializable]
    public class FilterAttributeValue : FilterOptions
    {
        private string namePattern = "";

        public FilterAttributeValue(string namePattern, FilterOptions options)
        {
            this.namePattern = namePattern ?? "";
            SetOptions(options);
        }

        public string NamePattern
        {
            get { return namePattern; }
        }
    }
}
