/*
 * Declares data access for friendlink records: existence check, add, update, delete and fetch by
 * int id, plus filtered, paged and counted DataSet lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// friendlink 的数据访问接口
	/// </summary>
	public interface Ifriendlink
	{
		bool Exists(int flid);
		int Add(Model.friendlink model);
		void Update(Model.friendlink model);
		void Delete(int flid);
		Model.friendlink GetModel(int flid);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
		int GetListCount(string strWhere);
	}
}
