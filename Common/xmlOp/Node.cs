using System;
using System.Collections;
namespace Common.xmlOp
{
	/// <summary>
	/// XML 结点的只读视图；NodeFactory 给出 NonEmptyNode 或 EmptyNode
	/// </summary>
	public interface Node
	{
		IList SelectNodes(string xPath);
		Node SelectSingleNode(string xPath);
		IList GetChildren();
		IDictionary GetAttributes();
		string GetAttribute(string attrName);
		string GetName();
		string GetText();
		string ToXML();
		bool IsEmpty();
	}
}
