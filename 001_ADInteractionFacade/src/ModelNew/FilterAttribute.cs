/*
 * Builds SQL filter conditions from strings. Each filter class turns every non-empty field into a
 * LIKE test on a fixed column, and EntryFilter joins its tests with AND. SqlFilterString supplies
 * the quoting and joining helpers and stores a table name passed up by each subclass. IsEmpty is
 * true exactly when no condition is produced, so callers can test it before adding the string to a
 * query.
 */
using System;

namespace ADInteractionFacade.ModelNew
{
    public class SqlFilterString
    {
        #region private properties
        /// <summary>
        /// Each subclass sets this through the base constructor from its own static table name.
        /// </summary>
        private string table="";
        #endregion

        public SqlFilterString()
        {

        }
        public SqlFilterString(string table)
        {
            this.table = table;
        }
        /// <summary>
        /// Null becomes empty, and each single quote is doubled (it's becomes it''s) so a quote
        /// does not end the SQL literal. The LIKE wildcards % and _ are left as they are, so they
        /// still act as patterns.
        /// </summary>
        protected string getSqlString(string s)
        {
            string NewValue = s == null ? "" : s;
            NewValue = NewValue.Replace("'", "''");
            return NewValue;
        }
        /// <summary>
        /// An empty or null value leaves s unchanged, and no operator is added while s is empty.
        /// For example, s "f_a LIKE 'x'" with op AND, column f_guid and value abc gives "f_a LIKE
        /// 'x'AND f_guid LIKE 'abc'".
        /// </summary>
        protected string sqlAddLikeOp(string s, string op, string sc, string sa)
        {
            string NewValue = getSqlString(sa);
            if (NewValue != "")
            {
                if (op != "" && s != "")
                    s = s + op + " ";
                s = s + sc + " LIKE '" + NewValue + "'";
            }
            return s;
        }

    }

    public class AttributeValueFilter:SqlFilterString
	{
        /// <summary>
        /// Static fields are initialized before any constructor runs, so this value is ready to
        /// pass to the base constructor.
        /// </summary>
        private static string table = "t_values";
        #region private properties
        private string value;
        #endregion

        public AttributeValueFilter() : base(table)
        {
        }

        public AttributeValueFilter(string value) : base(table)
        {
            this.value = value;
        }
        #region public properties
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
        #endregion

        #region public methods
        public string SqlSelectionString()
        {
            string s = "";
			// Value "a%" gives f_value LIKE 'a%'; a null or empty Value gives an empty string.
			s = sqlAddLikeOp(s, "", "f_value", Value);
            return s;
        }
        #endregion
        public bool IsEmpty()
        {
            // Builds the condition string to decide, so a null or empty Value counts as empty.
            if (SqlSelectionString() == "")
            {
                return true;
            }
            return false;
        }
	}

    public class AttributeFilter:SqlFilterString
	{
        private static string table = "t_attributes";
        #region private properties
        private string name;
        #endregion

        public AttributeFilter() : base(table)
        {
        }

        public AttributeFilter(string name) : base(table)
        {
            this.name = name;
        }
        #region public properties
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        #endregion

        #region public methods
        public string SqlSelectionString()
        {
            string s = "";
			s = sqlAddLikeOp(s, "", "f_name", Name);
            return s;
        }
        #endregion
        public bool IsEmpty()
        {
            if (SqlSelectionString() == "")
            {
                return true;
            }

            return false;
        }
	}
    public class EntryFilter :SqlFilterString
    {
        private static string table = "t_entries";
        #region private properties
        private string schemaClass;
        private string guid;
        private string dn;
        private string gpo;
        #endregion

        public EntryFilter()
            : base(table)
        {
        }

        public EntryFilter(string schemaClass, string guid, string dn, string gpo)
            : base(table)
        {
            this.schemaClass = schemaClass;
            this.guid = guid;
            this.dn = dn;
            this.gpo = gpo;
        }
        #region public properties
        public string SchemaClass
        {
            get
            {
                return schemaClass;
            }
            set
            {
                schemaClass = value;
            }
        }
        public string Guid
        {
            get
            {
                return guid;
            }
            set
            {
                guid = value;
            }
        }
        public string Dn
        {
            get
            {
                return dn;
            }
            set
            {
                dn = value;
            }
        }
        public string Gpo
        {
            get
            {
                return gpo;
            }
            set
            {
                gpo = value;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Only the first non-empty field goes without an operator. For example, SchemaClass user,
        /// Guid null and Dn %OU=x% give f_schema_class LIKE 'user'AND f_dn LIKE '%OU=x%'.
        /// </summary>
        public string SqlSelectionString()
        {
            string s = "";
            string t = "AND";

            s = sqlAddLikeOp(s, "", "f_schema_class", SchemaClass);
            s = sqlAddLikeOp(s, t, "f_guid", Guid);
            s = sqlAddLikeOp(s, t, "f_dn", Dn);
            return s;
        }

        /// <summary>
        /// Gpo is kept out of SqlSelectionString and therefore out of IsEmpty, so a filter with
        /// only Gpo set still counts as empty.
        /// </summary>
        public string SqlStringGPO()
        {
            string s = "";
            s = sqlAddLikeOp(s, "", "f_gpo", Gpo);
            return s;
        }
        #endregion
        public bool IsEmpty()
        {
            if (SqlSelectionString() == "")
            {
                return true;
            }
            return false;
        }
	}
}
