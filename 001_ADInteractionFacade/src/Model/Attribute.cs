/*
 * A serializable model of one directory attribute: a name, ids linking it to an entry, a filter
 * code, and a list of AttributeValue objects. ToDisplayString renders the name and values as text,
 * optionally separated by HTML line breaks. The Extract methods pass each value's string form to
 * ADUtils and gather the results in value order.
 */
using System;
using System.Collections.Generic;
using ADInteractionManager.ActiveDirectory;

namespace ADInteractionFacade.Model
{
    [Serializable]
    public class Attribute
    {
        private long id;
        /// <summary>
        /// These public fields are separate from the properties and are not copied by
        /// SetProperties.
        /// </summary>
        public long refAttributeId;
        public long refEntryId;

        public Attribute(string name)
        {
            this.name = name;
        }
        /// <summary>
        /// Copies only Id, Name, EntryId and FilterBackup. Values and the two ref fields keep their
        /// current contents on this instance.
        /// </summary>
        public void SetProperties(Attribute a)
        {
            Id = a.Id;
            Name = a.Name;
            EntryId = a.EntryId;
            FilterBackup = a.FilterBackup;
        }

        public Attribute()
        {

        }
        private string name;
        private long entryId;
        public long EntryId
        {
            get { return entryId; }
            set { entryId = value; }
        }
        /// <summary>
        /// Starts as an empty list, so Values is non-null unless a caller assigns null.
        /// </summary>
        private IList<AttributeValue> values = new List<AttributeValue>();
        public long Id
        {
            get { return id; }
            set { id = value; }
        }
        

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
       

        public IList<AttributeValue> Values
        {
            get { return values; }
            set { values = value; }
        }

        private int filterBackup;
        public int FilterBackup
        {
            get { return filterBackup; }
            set { filterBackup = value; }
        }

        /// <summary>
        /// Always true for this type, whatever its values.
        /// </summary>
        public bool IsCanRestore
        {
            get
            {
                return true;
            }
        }

        public string ToDisplayString()
        {
            return ToDisplayString(true);
        }

        /// <summary>
        /// The multi-line form applies only when there is more than one value. One value "x" gives
        /// Name = `x` with a trailing space, while three values in multi-line form give
        /// Name[3]&lt;br /&gt;`a` &lt;br /&gt;`b` &lt;br /&gt;`c` . With no values the result is
        /// "Name = ". A null Value throws at ToString.
        /// </summary>
        public string ToDisplayString(bool isMultiLine)
        {
            string s = Name;
            bool bIsMultiline = (Values.Count > 1) ? isMultiLine : false;
            s += (bIsMultiline == true) ? "[" + Values.Count + "]" : " = ";
            foreach (AttributeValue val in Values)
            {
                if (bIsMultiline == true)
                {
                    s += "<br />";
                }
                s += "`" + val.Value.ToString() + "` ";
            }
            return s;
        }

        /// <summary>
        /// Results are concatenated value by value, so duplicates across values are kept.
        /// </summary>
        public IList<string> ExtractValueGuid()
        {
            IList<string> list = new List<string>();
            foreach (AttributeValue val in values)
            {
                IList<string> l=ADUtils.ExtractGuid(val.Value.ToString());
                foreach (string s in l)
                {
                    list.Add(s);
                }
            }
            return list;
        }
        public IList<string> ExtractValueLink()
        {
            IList<string> list = new List<string>();
            foreach (AttributeValue val in values)
            {
                IList<string> l = ADUtils.ExtractLink(val.Value.ToString());
                foreach (string s in l)
                {
                    list.Add(s);
                }
            }
            return list;
        }
    }
}
