using System;
namespace Common.xmlOp
{
	/// <summary>
	/// 外部参数节点：属性同 Parameter，值取自导入时传入的参数
	/// </summary>
	public class OutParameter:Parameter
	{
	}
}
