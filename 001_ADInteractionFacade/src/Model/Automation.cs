/*
 * A serializable settings object holding a count and two flags, IsShedule and ForCount. Its
 * properties are plain accessors; the count defaults to 0 and both flags to false.
 */
using System;


namespace ADInteractionFacade.Model
{
    [Serializable]
    public class Automation
    {
        public Automation()
        {
            

        }
        private int count;
        public int Count
        {
            get { return count; }
            set { count = value; }
        }


        private bool isShedule;
        public bool IsShedule
        {
            get { return isShedule; }
            set { isShedule = value; }
        }
        private bool forCount;
        public bool ForCount
        {
            get { return forCount; }
            set { forCount = value; }
        }

    }
}
