/*
 * Exposes a stored-procedure element: its Title, Name and ProName attributes, a timeout, an
 * attribute chosen by the caller, and its Parameter children.
 */
using System;
using System.Collections;

namespace Common.xmlOp
{
	/// <summary>
	/// 存储过程节点
	/// </summary>
	public class Procedure:BaseElement
	{
		private string title;
		private string name;
		private string proname;//存储过程名称
		private string bascperv;//库限定符
		private string connectTimeout;
		private IList parameters;

		public string GetTitle()
		{
			return GetAttribute(title, out title,"Title");
		}

		public string GetName()
		{
			return GetAttribute( name, out name,"Name");
		}

		public string GetProName()
		{
			return GetAttribute( proname, out proname, "ProName");
		}

		public string GetPervValue(string perv)
		{
			// The attribute name comes from the caller, yet every name writes its result into the
			// same bascperv field.
			return GetAttribute( bascperv, out bascperv ,perv);
		}

		public string GetConnectTimeout()
		{
			return GetAttribute( connectTimeout, out connectTimeout , "ConnectTimeout");
		}

		public IList GetParameters()
		{
			return GetChildren(parameters, out parameters,typeof(Parameter),"Parameter");
		}

		/// <summary>
		/// 根据属性<code>Name</code>值查找指定的Parameter节点，<code>一定要确保name在文件中是一意的</code>.
		/// </summary>
		/// <param name="name">精确匹配<code>Name </code>值</param>
		/// <returns></returns>
		public Parameter GetParameterByName(string name)
		{
			// GetParameters assigns the parameters field through its out argument; the first
			// exact, case-sensitive Name match is returned, and no match throws.
			if( null == parameters) 
			{
				GetParameters();
			}
			foreach( Parameter  item in parameters)
			{
				if( item.GetName().Equals( name) ) 
				{
					return item;
				}
			}
			throw new Exception( string.Format("配置文件中不存在参数为[{0}]的配置节",name)) ;

		}
	}
}
