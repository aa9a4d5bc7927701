/*
 * Numeric codes for comparing backup items. The Type enum numbers None 0, Eq 1, New 2, Deleted 3
 * and Changed 4, and Added is another name for New. The ADDED, DELETED and MODIFIED constants
 * expose 2, 3 and 4 as ints. ToString prints the stored type as its number, for example "3" for
 * Deleted.
 */
using System;


namespace ADInteractionFacade.ModelNew
{
    public class FilterBackup
    {
        public enum Type
        {
            None,
            Eq,
            New,
            Deleted,
            Changed,
            Added = New
        }
        /// <summary>
        /// ADDED and Type.Added both resolve to New, so they are 2; the parameterless constructor
        /// leaves the type at None, which prints "0".
        /// </summary>
        public const int ADDED = (int)Type.New;
        public const int DELETED = (int)Type.Deleted;
        public const int MODIFIED = (int)Type.Changed;
        private Type type;

        public FilterBackup()
        {
        }

        public FilterBackup(Type type)
        {
            this.type = type;
        }

        public override string ToString()
        {
            int i = (int)type;
            return i.ToString();
        }
    }
}
