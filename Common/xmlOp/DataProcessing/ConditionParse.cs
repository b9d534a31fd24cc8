/*
 * Tests one row of string fields against the configured conditions. Only the first Condition is
 * evaluated: its Index picks the field, and Parse compares that field with the condition's Value
 * using =, !=, like or not like, all on trimmed text.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace Common.xmlOp.DataProcessing
{
	/// <summary>
	/// conditionParse 的摘要说明。
	/// </summary>
	public class ConditionParse
	{
		public ConditionParse()
		{
		}

		public static bool IsAccordCondition(Conditions conds, string[] datas)
		{
			IList condsCol = conds.GetConditions();
			if( condsCol.Count == 0)
				return true;
			Condition cond = (Condition)condsCol[0];
			int index = int.Parse(cond.GetIndex());
			// An Index beyond the row, such as 5 for a 3-field row, counts as a failed match
			// rather than an error; an empty condition list passes.
			if( index > datas.Length - 1 )
				return false;
			return Parse(cond.GetValue(),datas[index], cond.GetRelationSign());
		}

		private static bool Parse(string confValue, string dataValue, string relationSign)
		{
			confValue = confValue.Trim();
			dataValue = dataValue.Trim();
			relationSign = relationSign.Trim();

			if( relationSign == "=") 
			{
				return (confValue == dataValue);
			}
			else if( relationSign == "!=")
			{
				return confValue != dataValue;
			}
			else if( relationSign.ToLower() == "like")
			{
				char [] trmchar = {'%'};
				string confvalue1 = confValue.TrimStart(trmchar);
				confvalue1 = confvalue1.TrimEnd(trmchar);
				int pos = dataValue.IndexOf(confvalue1);
				if( pos == -1 )
					return false;
				// Trace: the pattern %abc on xxabc gives the core abc at position 2, with its last
				// match at 5-3, so it matches; abc% needs the core at position 0. A pattern with
				// no % on either side returns false here, even when the values are equal.
				bool bstart = confValue.StartsWith("%");
				bool bend = confValue.EndsWith("%");
				if( bstart && bend)
				{
					return true;
				}
				else if( bstart && dataValue.LastIndexOf(confvalue1) == dataValue.Length - confvalue1.Length)
				{
					return true;
				}
				else if( bend && pos == 0 )
				{
					return true;
				}
				return false;
			}
			else if( relationSign.ToLower() == "not like")
			{
				char [] trmchar = {'%'};
				string confvalue1 = confValue.TrimStart(trmchar);
				confvalue1 = confvalue1.TrimEnd(trmchar);
				int pos = dataValue.IndexOf(confvalue1);
				if( pos == -1 )
					return true;
				bool bstart = confValue.StartsWith("%");
				bool bend = confValue.EndsWith("%");
				if( bstart && bend)
				{
					return false;
				}
				else if( bstart && dataValue.LastIndexOf(confvalue1) == dataValue.Length - confvalue1.Length)
				{
					return false;
				}
				else if( bend && pos == 0 )
				{
					return false;
				}
				return true;
			}
			else
				throw new Exception( string.Format("配置文件错误！，条件表达式不支持关系符号[{0}]",relationSign));
		}
	}
}
