/*
 * Data contract for comCommonData records. Exists and GetModel find a record by its UserId Guid,
 * while Delete takes the integer iComCDID, so callers need both keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// comCommonData 的数据访问接口
	/// </summary>
	public interface IcomCommonData
	{
		bool Exists(Guid UserId);
		int GetListCount(string strWhere);
		int Add(Model.comCommonData model);
		void Update(Model.comCommonData model);
		void Delete(int iComCDID);
		Model.comCommonData GetModel(Guid UserId);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
