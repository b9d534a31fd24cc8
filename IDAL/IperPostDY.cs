/*
 * Declares data access for perPostDY records keyed by iPostDYID: existence, fetch, add, update,
 * delete, count and filtered or paged DataSet lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// perPostDY 的数据访问接口
	/// </summary>
	public interface IperPostDY
	{
		bool Exists(int iPostDYID);
		int GetListCount(string strWhere);
		int Add(Model.perPostDY model);
		void Update(Model.perPostDY model);
		void Delete(int iPostDYID);
		Model.perPostDY GetModel(int iPostDYID);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
