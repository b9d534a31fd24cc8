/*
 * Declares data access for perpostapply records: Exists pairs a post id with a user Guid, Exists2
 * an apply id with a user Guid, and GetModel fetches by apply id or by an ijlid and izpid pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// perpostapply 的数据访问接口
	/// </summary>
	public interface Iperpostapply
	{
		bool Exists(int iPostid, System.Guid UserId);
		bool Exists2(int iapplyid, System.Guid UserId);
		int GetListCount(string strWhere);
		int Add(Model.perpostapply model);
		void Update(Model.perpostapply model);
		void Delete(int iApplyId);
		Model.perpostapply GetModel(int iApplyId);
		Model.perpostapply GetModel(int ijlid, int izpid);
		DataSet GetList(string w);
	}
}
