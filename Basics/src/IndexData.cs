/*
 * Holds one index record with an exchange, ID, name and numeric value, and orders records by Key
 * alone, so sorting or binary searching a collection of them uses Key through either CompareTo.
 */
using System;
using System.Runtime.CompilerServices;

namespace Basics
{
	public class IndexData : System.IComparable, System.IComparable<IndexData>
	{ 
		public string Key;

		public string    exch;
		public string    ID;
		public string Name;
		public double	Value;

		[MethodImpl(MethodImplOptions.NoInlining)]
				public override bool Equals    (object obj)
		{
			bool		r;
			
			r = false;
			return r;
		} 

		[MethodImpl(MethodImplOptions.NoInlining)]
				public override int  	GetHashCode()
		{
			int		r;
 
			r = 0;    
			return r;  
		} 

		[MethodImpl(MethodImplOptions.NoInlining)]
				int   System.IComparable.CompareTo(object obj)
		{
			IndexData 	x;
			int		r;
 
			if (obj is IndexData)
			{
				x = (IndexData)obj;
				// Uses string.CompareTo, which is culture-sensitive, and throws if this record's
				// Key is null.
				r = Key.CompareTo(x.Key);
			}
			else
				throw new System.ArgumentException("NotIndexData");

			return r;
		} 

		[MethodImpl(MethodImplOptions.NoInlining)]
				public int   	CompareTo(IndexData other)
		{
			int		r;

			// A null other throws here rather than sorting first.
			r = Key.CompareTo(other.Key);
			return r;
		} 
 
		[MethodImpl(MethodImplOptions.NoInlining)]
				public override string  ToString()
		{
			string		r;

			// The display text is Name only, which may be null.
			r = Name;
			return r;
		} 

		[MethodImpl(MethodImplOptions.NoInlining)]
				public IndexData()
		{
		}

	}
}
