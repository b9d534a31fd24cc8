/*
 * Declares data access for perEdu records: existence and fetch by iEduID, delete by an int named
 * iJLId, plus add, update, count and filtered or paged lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// perEdu 的数据访问接口
	/// </summary>
	public interface IperEdu
	{
		bool Exists(int iEduID);
		int GetListCount(string strWhere);
		int Add(Model.perEdu model);
		void Update(Model.perEdu model);
		void Delete(int iJLId);
		Model.perEdu GetModel(int iEduID);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
