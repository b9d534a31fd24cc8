/*
 * Node implementation over a System.Xml XmlNode. Queries run on the wrapped node, and each XmlNode
 * result is wrapped again through NodeFactory.CreateNode, so callers only ever handle Node
 * objects. IsEmpty always reports false.
 */
using System;
using System.Collections;
using System.Xml;
namespace Common.xmlOp
{
	/// <summary>
	/// 包装一个 XmlNode 的结点
	/// </summary>
	[Serializable]
	class NonEmptyNode:Node
	{
		private XmlNode xmlNode;
		public NonEmptyNode(XmlNode xmlNode)
		{
			this.xmlNode = xmlNode;
		}
		#region Node 成员
		public IList SelectNodes(string xPath)
		{
			IList list = new ArrayList();
			foreach( XmlNode item in xmlNode.SelectNodes(xPath))
			{
				list.Add(NodeFactory.CreateNode(item));
			}
			return list;
		}

		public Node SelectSingleNode(string xPath)
		{
			return NodeFactory.CreateNode(xmlNode.SelectSingleNode(xPath));
		}

		public IList GetChildren()
		{
			IList list = new ArrayList();
			// ChildNodes also holds text, comments and whitespace. Only element nodes are kept
			// here, unlike SelectNodes, which wraps whatever the XPath matches.
			foreach( XmlNode item in xmlNode.ChildNodes)
			{
				if( item.NodeType == XmlNodeType.Element)
				{
					list.Add(NodeFactory.CreateNode(item));
				}
			}
			return list;
		}

		public IDictionary GetAttributes()
		{
			IDictionary attrs = new Hashtable();
			// Attributes is null for non-element nodes such as text, which yields an empty
			// dictionary.
			if( null != xmlNode.Attributes)
			{
				foreach( XmlAttribute attr in xmlNode.Attributes)
				{
					attrs[attr.Name] = attr.Value;
				}
			}
			return attrs;
		}

		public string GetAttribute(string attrName)
		{
			XmlAttribute attr = (null == xmlNode.Attributes) ? null : xmlNode.Attributes[attrName];
			// A missing attribute and a node without attributes both give "" instead of null, so
			// BaseElement caches that result too.
			return (null == attr) ? "" : attr.Value;
		}

		public string GetName()
		{
			return xmlNode.Name;
		}

		public string GetText()
		{
			// InnerText joins the text of all descendants, not only the direct text children.
			return xmlNode.InnerText;
		}

		public string ToXML()
		{
			return xmlNode.OuterXml;
		}

		public bool IsEmpty()
		{
			return false;
		}

		#endregion
	}
}
