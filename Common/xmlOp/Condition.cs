/*
 * Reads a condition element's Id, Index, RelationSign and Value attributes and its Expression
 * child text through BaseElement helpers. Each getter passes its field both in and as out, so
 * every call reassigns that field.
 */
using System;
namespace Common.xmlOp
{
	public class Condition:BaseElement
	{
		private string id;
		private string index;
		private string relationSign;
		private string m_value;
		private string expression;
		
		public string GetId()
		{
			return GetAttribute(id, out id,"Id");
		}

		public string GetIndex()
		{
			return GetAttribute( index, out index, "Index");
		}

		public string GetRelationSign()
		{
			return GetAttribute( relationSign, out relationSign,"RelationSign");
		}

		public string GetValue()
		{
			return GetAttribute( m_value, out m_value,"Value");
		}

		public string GetExpression()
		{
			return GetChildText(expression,out expression,"Expression");
		}
	}
}
