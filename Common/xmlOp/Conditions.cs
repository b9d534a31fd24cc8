/*
 * Wraps a conditions element, exposing its Condition children as a list and finding one of them by
 * Id.
 */
using System;
using System.Collections;
namespace Common.xmlOp
{
	/// <summary>
	/// 条件节点
	/// </summary>
	public class Conditions:BaseElement
	{
		private IList conditions;

		public IList GetConditions()
		{
			return GetChildren(conditions,out conditions,typeof(Condition),"Condition");
		}

		/// <summary>
		/// 根据属性<code>id</code>值查找指定的Condition节点，<code>一定要确保id在文件中是一意的</code>.
		/// </summary>
		/// <param name="id">精确匹配<code>Id </code>值</param>
		/// <returns></returns>
		public Condition GetProcedureById(string id)
		{
			// GetConditions assigns the conditions field through its out argument; the first
			// exact, case-sensitive Id match is returned, and no match throws.
			if( null == conditions) 
			{
				GetConditions();
			}
			foreach( Condition  item in conditions)
			{
				if( item.GetId().Equals( id) ) 
				{
					return item;
				}
			}
			throw new Exception( string.Format("配置文件中不存在参数为[{0}]的配置节",id)) ;
		}
	}
}
