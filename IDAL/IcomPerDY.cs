/*
 * Data contract behind BLL.comPerDY. GetListCount receives the " where UserId=..." clause built by
 * getSearchNum, and GetList("") returns every row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// comPerDY 的数据访问接口
	/// </summary>
	public interface IcomPerDY
	{
		bool Exists(int iPerDYID);
		int GetListCount(string strWhere);
		int Add(Model.comPerDY model);
		void Update(Model.comPerDY model);
		void Delete(int iPerDYID);
		Model.comPerDY GetModel(int iPerDYID);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
