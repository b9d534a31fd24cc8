/*
 * Every setting, numeric ones included, comes back as a string; Parameter reads each one from the
 * attribute of the same name.
 */
using System;
namespace Common.xmlOp
{
	/// <summary>
	/// 参数配置：名称、SqlDbType 编号、数据下标、长度、是否可空及何值为空、日期格式
	/// </summary>
	public interface IParameter
	{
		string GetName();
		string GetDataType();
		string GetIndex();
		string GetSize();
		string GetIsnull();
		string GetWhichIsNull();
		string GetDateFormat();
	}
}
