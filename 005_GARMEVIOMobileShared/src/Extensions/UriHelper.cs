/*
 * String helpers for building request URIs: one joins path segments behind a leading slash, the
 * other turns a NameValueCollection into a query string. Neither escapes or encodes its input.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace GARMEVIO.Mobile.Shared.Extensions
{
	public static class UriHelper
	{
		/// <summary>
		/// Joins the segments with "/" after a leading slash: {"a","b"} gives "/a/b", and an empty
		/// array gives "/".
		/// </summary>
		public static string GetUri(string[] arr)
		{
			return "/" + string.Join("/", arr);
		}

		/// <summary>
		/// Keeps only the first value of each key, so a=1 and a=2 give "?a=1", and a key without
		/// values gives "a=". An empty collection still returns "?".
		/// </summary>
		public static String ToQueryString(this NameValueCollection nvc)
		{
			List<string> items  = new List<string>();
			foreach (string name in nvc.AllKeys)
			{
				string[] values = nvc.GetValues(name);
				string value = "";
				if (values != null)
				{
					value = values.FirstOrDefault();
				}
				items.Add(name + "=" + value);
			}

			return  "?" + string.Join("&", items.ToArray());
		}
	}
}
