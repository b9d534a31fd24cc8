/*
 * Declares data access for messagesend records by int id; unlike its sibling interfaces, Update
 * takes an id and a short value instead of a whole model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
namespace IDAL
{
	/// <summary>
	/// messagesend 的数据访问接口
	/// </summary>
	public interface Imessagesend
	{
		bool Exists(int imsid);
		int GetListCount(string strWhere);
		int Add(Model.messagesend model);
		void Update(int imsid, short v);
		void Delete(int imsid);
		Model.messagesend GetModel(int imsid);
		DataSet GetList(string w);
		DataSet GetList(int PageSize, int PageIndex, string strWhere, short siOrderType);
	}
}
