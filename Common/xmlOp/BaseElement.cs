/*
 * Base for objects that read settings from a wrapped Node once and then keep them. Callers pass a
 * subclass field as both the cache and the out target, so only the first call reads the node.
 */
using System;
using System.Collections;
namespace Common.xmlOp
{
	/// <summary>
	/// 配置元素的基类：读属性、子结点文本和子元素列表，读过的值缓存在子类的字段里
	/// </summary>
	public class BaseElement
	{
		private Node node = NodeFactory.CreateNode();

		/// <summary>
		/// 元素所在的结点，例如 NodeFactory.CreateNode(文件名)
		/// </summary>
		public Node Node
		{
			get { return node; }
			// Null becomes a new NodeFactory.CreateNode(), so node is never null. Values already
			// cached in subclass fields are not reset.
			set { node = (null == value) ? NodeFactory.CreateNode() : value; }
		}

		protected string GetAttribute(string cache, out string field, string attrName)
		{
			field = (null == cache) ? node.GetAttribute(attrName) : cache;
			return field;
		}

		protected string GetChildText(string cache, out string field, string childName)
		{
			field = (null == cache) ? node.SelectSingleNode(childName).GetText() : cache;
			return field;
		}

		protected IList GetChildren(IList cache, out IList field, Type type, string childName)
		{
			if( null == cache)
			{
				cache = new ArrayList();
				foreach( Node child in node.SelectNodes(childName))
				{
					// type needs a parameterless constructor and must derive from BaseElement, or
					// creation or this cast fails.
					BaseElement element = (BaseElement)Activator.CreateInstance(type);
					element.Node = child;
					cache.Add(element);
				}
			}
			field = cache;
			return field;
		}
	}
}
