/*
 * A generic base class holds two protected values; PairIndexId exposes them as an int Index and a
 * long Id through plain get and set.
 */
using System;

namespace ADInteractionFacade.ActiveDirectory
{
    public class IPair<T1, T2>
    {
        protected T1 first;
        protected T2 second;
    }
    
    public class PairIndexId:IPair<int, long>
	{
		public int Index
		{
			get { return first; }
			set { first = value; }
		}
		public long Id
		{
			get { return second; }
			set { second = value; }
		}
	}
}
