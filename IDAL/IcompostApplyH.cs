/*
 * Data contract for compostApplyH records. The two Exists overloads differ by key: one takes
 * iPostid and iJLId, the other iCApplyId with a user Guid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// compostApplyH 的数据访问接口
	/// </summary>
	public interface IcompostApplyH
	{
		bool Exists(int iPostid, int iJLId);
		bool Exists(int iCApplyId, Guid UserId);
		int Add(Model.compostApplyH model);
		void Update(Model.compostApplyH model);
		void Delete(int iCApplyId);
		Model.compostApplyH GetModel(int iCApplyId);
		DataSet GetList(string w);
		void updateFKDate(int id);
	}
}
