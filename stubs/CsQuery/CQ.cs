// Stand-in for CsQuery, which is not served here: the members the parts call, handing on to
// AngleSharp and AngleSharp.Css (HTML parsing, CSS selectors, inner text) and Newtonsoft.Json.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;

namespace CsQuery
{
	public interface IDomObject
	{
		string InnerText { get; }
		string Value { get; }
		string GetAttribute(string name);
		CQ Cq();
	}

	/// <summary>A set of elements, each element's matches in document order.</summary>
	public class CQ : IEnumerable<IDomObject>
	{
		readonly List<IElement> _elements;

		CQ(IEnumerable<IElement> elements)
		{
			_elements = elements.ToList();
		}

		public static CQ CreateDocument(string html)
		{
			var parser = BrowsingContext.New(Configuration.Default.WithCss()).GetService<IHtmlParser>();
			return new CQ(new[] { parser.ParseDocument(html).DocumentElement });
		}

		/// <summary>The descendants of these elements that match the selector.</summary>
		public CQ Find(string selector)
		{
			return new CQ(_elements.SelectMany(e => e.QuerySelectorAll(selector)).Distinct());
		}

		/// <summary>The element at the index, or null past the end.</summary>
		public IDomObject this[int index] {
			get { return index >= 0 && index < _elements.Count ? new DomObject(_elements[index]) : null; }
		}

		/// <summary>Takes these elements out of their document.</summary>
		public CQ Remove()
		{
			foreach (var e in _elements) {
				e.Remove();
			}
			return this;
		}

		public IEnumerator<IDomObject> GetEnumerator()
		{
			return _elements.Select(e => (IDomObject)new DomObject(e)).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		class DomObject : IDomObject
		{
			readonly IElement _element;

			public DomObject(IElement element)
			{
				_element = element;
			}

			public string InnerText { get { return _element.GetInnerText(); } }

			public string Value {
				get {
					var input = _element as IHtmlInputElement;
					return input != null ? input.Value : _element.GetAttribute("value");
				}
			}

			public string GetAttribute(string name)
			{
				return _element.GetAttribute(name);
			}

			public CQ Cq()
			{
				return new CQ(new[] { _element });
			}
		}
	}
}

namespace CsQuery.Utility
{
	public static class JSON
	{
		/// <summary>Parses JSON, or a JavaScript object literal with unquoted keys.</summary>
		public static T ParseJSON<T>(string json)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
		}
	}
}
