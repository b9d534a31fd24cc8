/*
 * Declares data access for messagereceive records keyed by an int id: existence, add, update,
 * delete, fetch, count and DataSet lists, plus a parameterless clearwaste operation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// messagereceive 的数据访问接口
	/// </summary>
	public interface Imessagereceive
	{
		bool Exists(int imrid);
		int GetListCount(string strWhere);
		int Add(Model.messagereceive model);
		void Update(Model.messagereceive model);
		void Delete(int imrid);
		void clearwaste();
		Model.messagereceive GetModel(int imrid);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
