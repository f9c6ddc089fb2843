/*
 * Orders strings by length, longest first, treating any two strings of equal length as equal.
 */
using System.Collections.Generic;

namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
	public class ColumnsComparer : System.Collections.Generic.IComparer<string>
	{
		public int Compare(string x, string y)
		{
			// For example, "abc" against "ab" returns -1, so "abc" sorts ahead.
			if (x.Length > y.Length)
				return -1;

			if (x.Length < y.Length)
				return 1;

			return 0;
		}

	}
}
