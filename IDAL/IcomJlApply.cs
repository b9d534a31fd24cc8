/*
 * Data contract for comJlApply records, with no count or paged list; the two-argument Exists also
 * takes a user Guid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// comJlApply 的数据访问接口
	/// </summary>
	public interface IcomJlApply
	{
		bool Exists(int iApplyId);
		bool Exists(int iApplyId, Guid userid);
		int Add(Model.comJlApply model);
		void Update(Model.comJlApply model);
		void Delete(int iApplyId);
		Model.comJlApply GetModel(int iApplyId);
		DataSet GetList(string w);
	}
}
