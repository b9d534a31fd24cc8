/*
 * Builds Node wrappers from XML text, a file or an XmlNode, and returns one shared EmptyNode
 * instance whenever there is nothing to wrap.
 */
using System.Xml;
namespace Common.xmlOp
{
	public class NodeFactory
	{
		private static Node empty = new EmptyNode();
		private NodeFactory()
		{
		}
		/// <summary>
		/// 从XML文本创建结点，如果XML文本空，则返回一个空节点
		/// </summary>
		/// <param name="xmlText"></param>
		/// <returns></returns>
		public static Node CreateNodeFromText(string xmlText)
		{
			if (string.IsNullOrWhiteSpace(xmlText))
				return empty;
			XmlDocument doc = new XmlDocument();
			// A null XmlResolver stops external DTDs and entities from being fetched while the XML
			// loads.
			doc.XmlResolver = null;
			doc.LoadXml(xmlText);
			return (null == doc.DocumentElement) ? empty:new NonEmptyNode(doc.DocumentElement);
		}
		/// <summary>
		/// 从指定的XML文件电创建一个结点，若文件为空，则返回一个空结点
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static Node CreateNode(string fileName)
		{
			// A zero-byte file returns the empty node without parsing; a missing file makes
			// FileInfo.Length throw.
			if (new System.IO.FileInfo(fileName).Length == 0)
				return empty;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(fileName);
			return (null == doc.DocumentElement) ? empty:new NonEmptyNode(doc.DocumentElement);
		}

		public static Node CreateNode(XmlNode xmlNode)
		{
			return (null == xmlNode) ? empty:new NonEmptyNode(xmlNode);
		}

		public static Node CreateNode()
		{
			return empty;
		}
	}
}
