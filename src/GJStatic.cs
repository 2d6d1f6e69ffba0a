using System.Collections;
using System.Collections.Generic;


public static class GJStatic
{
	/// <summary>
	/// Joins the items' text with the separator; with skip_null set, null items are left out.
	/// </summary>
	public static string Merge(IEnumerable list, string separator, bool skip_null)
	{
		List<object> items = new List<object>();

		foreach (object o in list)
			if (o != null || !skip_null)
				items.Add(o);

		return string.Join(separator, items);
	}
}
