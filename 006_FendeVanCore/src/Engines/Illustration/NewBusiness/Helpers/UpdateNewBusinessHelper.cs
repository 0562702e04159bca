namespace FendeVan.Core.Engines.Illustration.NewBusiness.Helpers
{
	using System.Linq;
	using System.Xml.Linq;
	using System.Xml.XPath;
	using System.Text;
	using System.Collections.Generic;
	using Shared.Infrastructure.Ninject;

	/// <summary>
	/// Merges a source element into a destination element by building relative XPaths for every
	/// element and attribute and copying values across.
	/// </summary>
	public static class UpdateNewBusinessHelper
	{
		public static void UpdateDocument(XElement sourceDoc, XElement destDoc)
		{
			// get all the xpaths from sourceDoc
			var hashXPaths = new Dictionary<string, string>();
			var rootName = sourceDoc.Name.LocalName;

			// Keys are XPaths relative to sourceDoc; each value is the parent XPath used to create
			// missing destination nodes.
			GetAllXPaths(hashXPaths, rootName, null, sourceDoc, "");

			//process all the added xpaths
			foreach (var pair in hashXPaths)
			{
				AddOrUpdateValues(pair.Key, pair.Value, sourceDoc, destDoc);
			}
		}

		private static void GetAllXPaths(Dictionary<string, string> xPaths, string rootName, XElement parent,
			XElement element, string parentXPath)
		{
			if (element == null)
			{
				return;
			}

			var xpath = new StringBuilder();

			// Paths hold every step from the root, so each element is reached from sourceDoc.
			if (!string.IsNullOrEmpty(parentXPath))
			{
				xpath.Append(parentXPath);
				xpath.Append("/");
			}

			// The root itself maps to the empty path, which AddOrUpdateValues skips.
			if (element.Name != rootName)
			{
				xpath.Append(element.Name);
			}

			var str = xpath.ToString();

			// First occurrence wins; repeated element names add no new key and are matched by
			// index later.
			if (!xPaths.ContainsKey(str))
			{
				xPaths.Add(str, parentXPath);
			}

			if (element.HasAttributes)
			{
				if (string.IsNullOrWhiteSpace(parentXPath))
				{
					// Only fills parentXPath when it is empty, so root-level attributes get the
					// root path (empty) as their parent.
					parentXPath += str;
				}

				foreach (var attr in element.Attributes())
				{
					var attribXpath = new StringBuilder();
					attribXpath.Append(str);
					// Root attributes become "@name"; others become "path/@name".
					attribXpath.Append(string.IsNullOrWhiteSpace(str) ? "@" : "/@");
					attribXpath.Append(attr.Name);

					var strXpath = attribXpath.ToString();

					if (!xPaths.ContainsKey(strXpath))
					{
						xPaths.Add(strXpath, parentXPath);
					}
				}
			}

			foreach (var child in element.Elements())
			{
				GetAllXPaths(xPaths, rootName, element, child, str);
			}
		}

		private static void AddOrUpdateValues(string xPath, string parentXPath, XElement sourceDoc, XElement destDoc)
		{
			// null/empty xpath
			if (string.IsNullOrWhiteSpace(xPath))
			{
				return;
			}

			var oNodes = ((System.Collections.IEnumerable) sourceDoc.XPathEvaluate(xPath)).OfType<XObject>().ToList();
			var dNodes = ((System.Collections.IEnumerable) destDoc.XPathEvaluate(xPath)).OfType<XObject>().ToList();

			var xmlHelper = FendeVanStaticKernel.GetInstance<Core.Engines.Illustration.Helpers.IIllustrationXmlHelper>();

			// for each match of the xpath in the oNodes
			for (var i = 0; i < oNodes.Count(); i++)
			{
				var oNodeObj = oNodes.ElementAtOrDefault(i);
				var oNodeAttrib = oNodeObj as XAttribute;
				var oNode = oNodeObj as XElement;

				var dNodeObj = dNodes.ElementAtOrDefault(i);
				var dNode = dNodeObj as XElement;
				var dNodeAttrib = dNodeObj as XAttribute;

				// this means no node struture can be found in destDoc that will match the xpath from oNode
				if (dNodeObj == null && oNodeObj != null)
				{
					// A top-level element with no parent path is appended whole to destDoc.
					if (oNode != null && string.IsNullOrEmpty(parentXPath))
					{
						// we are doing this because oNode have no parent from which the created xml node
						// will be appended so we have to do this particular operation
						xmlHelper.AppendChild(destDoc, oNode);
					}
					else if (oNodeAttrib != null && string.IsNullOrEmpty(parentXPath))
					{
						// a root-level attribute belongs directly on destDoc
						destDoc.SetAttributeValue(oNodeAttrib.Name, oNodeAttrib.Value);
					}
					else
					{
						var lstParentNodes = ((System.Collections.IEnumerable) destDoc.XPathEvaluate(parentXPath)).OfType<XElement>().ToList();

						foreach (var pNode in lstParentNodes)
						{
							var childPath = xPath.Replace(parentXPath + "/", "");
							xmlHelper.BuildXPathNodes(pNode, childPath);
						}

						// Re-evaluates after building the missing nodes; if BuildXPathNodes
						// creates nothing, this recurses without end.
						AddOrUpdateValues(xPath, parentXPath, sourceDoc, destDoc);
					}
				}
				else // this means node structure found that will match the xpath from oNode
				{
					// if we found any node node from oNodes ( could be element or attribute )
					if (oNode != null)
					{
						// if the destination node is an element and it does not have any child elements
						// we will update the content if the source node so it will match
						if (dNode != null && !dNode.HasElements)
						{
							dNode.Value = GetElementValue(oNode);
						}
					}
					else if (oNodeAttrib != null && dNodeAttrib != null) // else if we found any attribute node from oNodes
					{
						dNodeAttrib.SetValue(oNodeAttrib.Value);
					}
				}
			}
		}

		/// <summary>
		/// Returns only the first direct text node, or "" when there is none; text after child
		/// elements is ignored.
		/// </summary>
		public static string GetElementValue(XElement elem)
		{
			var textNode = elem.Nodes().OfType<XText>().FirstOrDefault();
			return (textNode == null) ? "" : textNode.Value;
		}

		public static string GetAttributeValue(XAttribute attr)
		{
			return attr == null ? null : attr.Value;
		}
	}
}
