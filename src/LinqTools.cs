/*
 * Copies any sequence into a new List through an extension method.
 */
using System.Collections.Generic;


namespace LinqTools
{
	public static class EnumerableTools
	{
		public static List<T> ToList<T>(this IEnumerable<T> list)
		{
			return new List<T>(list);
		}
	}
}
