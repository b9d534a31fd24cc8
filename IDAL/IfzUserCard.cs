/*
 * Declares data access for fzUserCard records: existence by int id or by user Guid, fetch by user
 * Guid, delete by int id, add, update, count, and filtered or paged DataSet lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// fzUserCard 的数据访问接口
	/// </summary>
	public interface IfzUserCard
	{
		bool Exists(int iCardId);
		bool Exists(Guid userid);
		int GetListCount(string strWhere);
		int Add(Model.fzUserCard model);
		void Update(Model.fzUserCard model);
		void Delete(int iUCFZId);
		Model.fzUserCard GetModel(Guid userid);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
