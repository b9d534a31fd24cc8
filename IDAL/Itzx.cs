/*
 * Declares data access for tzx records by tzid; records are added through AddZx rather than Add,
 * alongside update, delete, fetch, count and filtered or paged lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// tzx 的数据访问接口
	/// </summary>
	public interface Itzx
	{
		int AddZx(Model.tzx mymodelzx);
		bool Exists(int tzid);
		void Update(Model.tzx model);
		void Delete(int tzid);
		Model.tzx GetModel(int tzid);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
		int GetListCount(string strWhere);
	}
}
