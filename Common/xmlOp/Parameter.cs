/*
 * Reads a parameter definition from the attributes Name, DataType, Index, Size, Isnull,
 * WhichIsNull and DateFormat. Each getter reads its attribute once and keeps the string in the
 * matching field. When the node is a NonEmptyNode, a missing attribute comes back as "" and is
 * cached as well.
 */
using System;
namespace Common.xmlOp
{
	/// <summary>
	/// 参数节点
	/// </summary>
	public class Parameter:BaseElement,IParameter
	{
		private string name;
		private string dataType;
		private string index;
		private string size;
		private string isnull;
		private string whichIsNull;
		private string dateFormat;

		public string GetName()
		{
			return GetAttribute(name, out name,"Name");
		}

		public string GetDataType()
		{
			return GetAttribute(dataType, out dataType,"DataType");
		}

		public string GetIndex()
		{
			return GetAttribute(index, out index,"Index");
		}

		public string GetSize()
		{
			return GetAttribute(size, out size,"Size");
		}

		public string GetIsnull()
		{
			return GetAttribute(isnull, out isnull,"Isnull");
		}

		public string GetWhichIsNull()
		{
			return GetAttribute(whichIsNull, out whichIsNull,"WhichIsNull");
		}

		public string GetDateFormat()
		{
			return GetAttribute(dateFormat, out dateFormat,"DateFormat");
		}
	}
}
