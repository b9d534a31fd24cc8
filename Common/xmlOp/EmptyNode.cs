/*
 * Stands in for a missing XML node. Queries return either the node itself or its own empty child
 * list, the attribute map is empty, text accessors return empty strings and IsEmpty reports true.
 */
using System;
using System.Collections;
namespace Common.xmlOp
{
	[Serializable]
	class EmptyNode:Node
	{
		private IDictionary attrs = new Hashtable();
		private IList children = new ArrayList();
		public EmptyNode(){}
		#region Node 成员
		public IList SelectNodes(string xPath)
		{
			// The xPath argument is ignored.
			return children;
		}

		public Node SelectSingleNode(string xPath)
		{
			return this;
		}

		public IList GetChildren()
		{
			return children;
		}

		public IDictionary GetAttributes()
		{
			return attrs;
		}

		public string GetAttribute(string  attrName)
		{
			return "";
		}

		public string GetName()
		{
			return "";
		}

		public string GetText()
		{
			return "";
		}

		public string ToXML()
		{
			return "";
		}

		public bool IsEmpty()
		{
			return true;
		}

		#endregion
	}
}
