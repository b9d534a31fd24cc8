/*
 * Declares data access for perreceiveNotify records by inotifyid, with an existence check
 * optionally tied to a user Guid and a separate UpdateOld taking only the id, beside add, update,
 * delete, count and lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// perreceiveNotify 的数据访问接口
	/// </summary>
	public interface IperreceiveNotify
	{
		bool Exists(int inotifyid);
		bool Exists(int inotifyid, System.Guid userid);
		int GetListCount(string strWhere);
		int Add(Model.perreceiveNotify model);
		void Update(Model.perreceiveNotify model);
		void Delete(int inotifyid);
		Model.perreceiveNotify GetModel(int inotifyid);
		DataSet GetList(string w);
		void UpdateOld(int inotifyid);
	}
}
