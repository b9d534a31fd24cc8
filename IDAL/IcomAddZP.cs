/*
 * Data contract for comAddZP records. The click-count pair addclickCount and getclickCount works
 * on a caller-built where string instead of an id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// comAddZP 的数据访问接口
	/// </summary>
	public interface IcomAddZP
	{
		bool Exists(int iZPId);
		bool Exists(int iZPId, Guid UserId);
		void addclickCount(string strwhere);
		int getclickCount(string strwhere);
		int GetListCount(string strWhere);
		int Add(Model.comAddZP model);
		void Update(Model.comAddZP model);
		void Delete(int iZPId);
		Model.comAddZP GetModel(int iZPId);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
