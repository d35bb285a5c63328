/*
 * Hypermedia link holding URI, relation, HTTP method and content type as strings; Get fills all
 * four in one call.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Model
{
	public class Link
	{
		public Link()
		{

		}

		/// <summary>
		/// Stores the method as its ToString() text, so Method holds a string rather than the
		/// method object.
		/// </summary>
		public static Link Get(HttpMethod method, string rel, string type, string uri)
		{
			return new Link
			{
				Method = method.ToString(),
				Rel = rel,
				Type = type,
				Uri = uri
			};
		}

		public string Uri { get; set; }

		public string Rel { get; set; }

		public string Method { get; set; }

		public string Type { get; set; }
	}
}
