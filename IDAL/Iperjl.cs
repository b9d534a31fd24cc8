/*
 * Declares data access for perjl records by iJLId, with an existence check that can also require a
 * user Guid and click-count calls that take a raw where string, beside add, update, delete, count
 * and lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// perjl 的数据访问接口
	/// </summary>
	public interface Iperjl
	{
		bool Exists(int iJLId);
		bool Exists(int iJLId, Guid UserId);
		void addJLclickCount(string strwhere);
		int getJLclickCount(string strwhere);
		int GetListCount(string strWhere);
		int Add(Model.perjl model);
		void Update(Model.perjl model);
		void Delete(int iJLId);
		Model.perjl GetModel(int iJLId);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
