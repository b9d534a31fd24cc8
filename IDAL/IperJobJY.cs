/*
 * Declares data access for perJobJY records: existence and fetch by iJobId, delete by an int named
 * iJLId, plus add, update, count and filtered or paged lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// perJobJY 的数据访问接口
	/// </summary>
	public interface IperJobJY
	{
		bool Exists(int iJobId);
		int GetListCount(string strWhere);
		int Add(Model.perJobJY model);
		void Update(Model.perJobJY model);
		void Delete(int iJLId);
		Model.perJobJY GetModel(int iJobId);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
